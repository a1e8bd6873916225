// Stand-in for the Facebook SDK: its Canvas billing, which answers every request unpaid, and the
// MenuBase of its example menus, drawn with the engine stand-in's GUILayout.
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        string RawResult { get; }
    }

    public interface IPayResult : IResult { }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public static class FB
    {
        public static class Canvas
        {
            /// <summary>Calls back with a cancelled result naming the product, action and quantity asked for.</summary>
            public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
                string requestId, string pricepointId, string testCurrency, FacebookDelegate<IPayResult> callback) =>
                callback(new PayResult { RawResult = JsonSerializer.Serialize(new { cancelled = true, product, action, quantity }) });

            class PayResult : IPayResult
            {
                public string RawResult { get; init; }
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        protected abstract void GetGui();

        void OnGUI() => GetGui();

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        protected bool Button(string label) => GUILayout.Button(label);

        protected void HandleResult(IResult result) => Debug.Log("Result: " + result.RawResult);
    }
}
