/*
 * Spawns falling obstacles and power-ups as UI images under this object, one row at a time. The
 * updateOn flag passes control between the methods: firstDelay sets it after two seconds, Update
 * clears it and starts a row, and createRainDrops sets it again 3.5 seconds after spawning. This
 * keeps only one row pending at any time. Spawned objects get ScrollSpeed, ScoreBoost or
 * ShieldBoost components; the shield is found again later by its object name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollisionObjects : MonoBehaviour
{
    public Sprite rainDropSprite;
    public Sprite rockDropSprite;
    public Sprite scoreBoostSprite;
    public Sprite shieldBoostSprite;

    public bool updateOn = false;

    /// <summary>
    /// Pixel width of the airplane; it is only used for the logged drop estimate.
    /// </summary>
    float planeWidth = 100;
    float raindropSpeed = 3.25f;
    

    // Start is called before the first frame update
    void Start()
    {
        // Multiplying by the canvas scale factor turns the rect's canvas units into screen pixels.
        // For example, 100 × 1.5 gives 150.
        planeWidth = GameObject.Find("Paper Airplane").GetComponent<RectTransform>().rect.width * GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor;
        StartCoroutine(firstDelay());
        // For example, a 1080-pixel screen and a 150-pixel plane log 3.6.
        print("Max Drops: " + (Screen.width / (2 * planeWidth)));
    }

    // Update is called once per frame
    void Update()
    {
        if (updateOn) {
            // Cleared before the coroutine starts, so later frames do not start a second row
            // before createRainDrops sets the flag again.
            updateOn = false;
            StartCoroutine(createObstacleRow());
        }
    }

    IEnumerator createObstacleRow() {
        // The integer range excludes 50, giving 50 equally likely values. Values 0 and 1 give a
        // 2-in-50 chance of a shield, and 2 gives a 1-in-50 chance of a score boost.
        int randomNumber = Random.Range(0, 50);
        switch (randomNumber)
        {
            case 0:
            case 1:
                // A shield is skipped when one named "Shield Powerup" already exists or the shield
                // is active.
                if (GameObject.Find("Shield Powerup") == null && !GameObject.Find("Shield").GetComponent<ShieldObject>().shieldIsActive) {
                    createShieldBoost();
                }
                StartCoroutine(createRainDrops());
                break;
            case 2:
                createScoreBoost();
                StartCoroutine(createRainDrops());
                break;
            default:
                StartCoroutine(createRainDrops());
                break;
        }

        yield return new WaitForSeconds(0);
    }

    IEnumerator firstDelay() {
        yield return new WaitForSeconds(2f);
        updateOn = true;
    }

    IEnumerator createRainDrops() {
        int height = 112;
        int width = 68;
        // Both bounds are 2, so this is 2, which matches the two slots in xPositions.
        int randomNumber = Random.Range(2, 2);
        print(randomNumber.ToString() + " raindrops generated");
        float[] xPositions = new float[2];

        // Each drop is sprite-randomised, parented under this object and anchored top-left, then
        // placed at a non-overlapping x.
        for (int numDrops = 0; numDrops < randomNumber; numDrops ++) {
            GameObject panel= new GameObject();

            Image image = panel.AddComponent<Image>();

            // The upper bound is exclusive, so only cases 0 and 1 occur, each half the time.
            switch (Random.Range(0,2))
            {
                case (0):
                    image.sprite = rainDropSprite;
                    break;
                case(1):
                    image.sprite = rockDropSprite;
                    break;
                default:
                    break;
            }

            panel.GetComponent<RectTransform>().SetParent(this.transform);

            panel.GetComponent<RectTransform>().anchorMin = new Vector2(0,1);
            panel.GetComponent<RectTransform>().anchorMax = new Vector2(0,1);
            panel.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

            panel.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);

            bool overlappingXpos = true;
            // The x is redrawn until it is more than one width from every other slot. Slots not
            // yet filled still hold 0. For example, with width 68, a drop at 300 rules out 232 to
            // 368.
            while (overlappingXpos) {
                overlappingXpos = false;
                xPositions[numDrops] = Random.Range(width/2f, Screen.width - width/2f);
                for (int i = 0; i < xPositions.Length; ++i)
                    if (numDrops != i && xPositions[numDrops] > xPositions[i] - width && xPositions[numDrops] < xPositions[i] + width){ 
                            overlappingXpos = true;

                    }
                    
            }
            overlappingXpos = false;

            // Int Random.Range(0,112) gives 0 to 111, so y lies 113 to 224 pixels above the
            // screen's top edge.
            panel.GetComponent<RectTransform>().position = new Vector3(xPositions[numDrops], Screen.height + 2*height - Random.Range(0,height), 0);
            
            // Moving it to the first child position draws it behind its later siblings.
            panel.transform.SetAsFirstSibling();
            panel.AddComponent<ScrollSpeed>();
            panel.name = "Rain Drop";

            panel.SetActive(true);
        }
        // This wait sets the spacing between rows. updateOn is reset only after it.
        yield return new WaitForSeconds(3.5f);
        updateOn = true;
    }

    void createScoreBoost() {
        int height = 50;
        int width = 50;
        GameObject panel= new GameObject();

        Image image = panel.AddComponent<Image>();
        image.sprite = scoreBoostSprite;

        panel.GetComponent<RectTransform>().SetParent(this.transform);

        panel.GetComponent<RectTransform>().anchorMin = new Vector2(0,1);
        panel.GetComponent<RectTransform>().anchorMax = new Vector2(0,1);
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

        panel.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);

        // For width 50, x is drawn from 75 to Screen.width minus 75.
        panel.GetComponent<RectTransform>().position = new Vector3(Random.Range(width/2f + width, Screen.width - width/2f - width), Screen.height + 2*height - Random.Range(0,height), 0);
        
        panel.transform.SetAsFirstSibling();

        panel.AddComponent<ScoreBoost>();

        panel.SetActive(true);
    }

    void createShieldBoost() {
        int height = 50;
        int width = 50;
        GameObject panel= new GameObject();

        Image image = panel.AddComponent<Image>();

        
        image.sprite = shieldBoostSprite;
        

        panel.GetComponent<RectTransform>().SetParent(this.transform);

        panel.GetComponent<RectTransform>().anchorMin = new Vector2(0,1);
        panel.GetComponent<RectTransform>().anchorMax = new Vector2(0,1);
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);

        panel.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);

        panel.GetComponent<RectTransform>().position = new Vector3(Random.Range(width/2f + width, Screen.width - width/2f - width), Screen.height + 2*height - Random.Range(0,height), 0);
        
        panel.transform.SetAsFirstSibling();

        panel.AddComponent<ShieldBoost>();
        // createObstacleRow looks up this name to avoid spawning a second shield.
        panel.name = "Shield Powerup";

        panel.SetActive(true);
    }
}
