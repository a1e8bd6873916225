/*
 * Draws a product text field and a button that starts a Facebook Canvas "purchaseitem" payment for
 * one unit of that product.
 */
using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {
        private string payProduct = string.Empty;
        protected override void GetGui()
        {
            // The field is bound by ref, so the text is kept between GUI passes.
            LabelAndTextField("Product: ", ref this.payProduct);
            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }

            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            // The product field is sent as-is, even when empty. The result goes to HandleResult.
            FB.Canvas.Pay(
                product: this.payProduct,
                action: "purchaseitem",
                quantity: 1,
                quantityMin: null,
                quantityMax: null,
                requestId: null,
                pricepointId: null,
                testCurrency: null,
                callback: this.HandleResult);
        }
    }
}
