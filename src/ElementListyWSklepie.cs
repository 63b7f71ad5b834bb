/*
 * Holds the label and button references for one coin-pack row in the shop.
 */
using UnityEngine;

public class ElementListyWSklepie : MonoBehaviour 
{
    public UILabel iloscMonetLabel;
    public UILabel cenaLabel;
    public UIButton przycisk;
}
