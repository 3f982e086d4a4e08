/*
 * Keeps a store product handed in through SetData and, when a label is assigned, shows that
 * product's localized price string.
 */
using UnityEngine;

using UnityEngine.Purchasing;

public class InAppProduct : MonoBehaviour
{
    private Product inAppProduct;
    public string inAppProductID;
    public UILabel LocalizedPriceLabel;

    void Start ()
    {
    }

    public void SetData (Product _inAppProduct)
    {
        inAppProduct = _inAppProduct;
        if (LocalizedPriceLabel) {
            LocalizedPriceLabel.text = inAppProduct.metadata.localizedPriceString;
        }
    }
}
