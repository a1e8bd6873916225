using UnityEngine;

public class FloatingMenuItem : MonoBehaviour
{
  
  public float randomPhaseShift;
  // Start is called before the first frame update
  void Start()
  {
      // Phase offset scales with screen height, e.g. up to 3 on a 1200-pixel screen, so items bob
      // out of step.
      randomPhaseShift = Random.value * 3 * Screen.height/1200;
  }

  // Update is called once per frame
  void Update()
  {
      // The same cosine drives both axes, so each item moves back and forth along a diagonal.
      transform.Translate(Vector3.up * Mathf.Cos(Time.fixedTime + randomPhaseShift)*0.25f,Space.Self);
      transform.Translate(Vector3.right * Mathf.Cos(Time.fixedTime + randomPhaseShift)*0.25f,Space.Self);
  }
}
