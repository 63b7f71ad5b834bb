/*
 * Lays out the pre-competition screen for the current aspect ratio, shows world, hill type and
 * records in the header, and runs the upgrade flow for four vehicle traits. Start positions the
 * header and the four columns, hooks every up button to one handler, then calls aktualizujWidok. A
 * click records the trait in upgradeowanaCecha and opens a popup through menuMenager. The popup's
 * close callback reads that field back and, on purchase, updates DaneGlobalne.
 */
using System;
using UnityEngine;

public class EkranPrzedZawodami : MonoBehaviour
{
    public UIRoot root;

    public MenuMenager menuMenager;
    public PanelWspolny panelWspolny;

    public UILabel naglowekLabel;

    public GameObject[] cechaView;
    public GameObject[] cechaButtonUP;
    public UILabel[] cechaPoziom;
    public GameObject[] cechaNapisMax;

    /// <summary>
    /// Shared between the click handler and the popup callback, and only ever assigned from a
    /// button index, so it must be set before the popup can close.
    /// </summary>
    private TypCechyPojazdu upgradeowanaCecha;

    // Use this for initialization
    void Start()
    {
        // Layout width in UI units is the root's active height scaled by the aspect ratio, e.g.
        // 1920x1080 with activeHeight 720 gives a ratio of 1.78 and a wid of 1280.
        float ratio = (float) Screen.width/Screen.height;
        float hei = root.activeHeight;
        float wid = hei*ratio;

        Vector3 nagPos = naglowekLabel.transform.localPosition;
        // The header sits 5% of the width below its parent's origin, e.g. -(int)(1280*0.05) = -64.
        nagPos.y = -(int) (wid*0.05f);
        naglowekLabel.transform.localPosition = nagPos;

        // Screens with a ratio under 1.3, such as 5:4 at 1.25, get the header scale set to 32 on x
        // and y.
        if (ratio < 1.3f)
        {
            Vector3 localScale = naglowekLabel.transform.localScale;
            localScale.x = 32;
            localScale.y = 32;
            naglowekLabel.transform.localScale = localScale;
        }


        float szerCechaView = wid/4.5f;

        Vector3 localPosition = this.cechaView[0].transform.localPosition;
        // The first column centre is a sixth of the width in from the left edge, and each next one
        // is wid/4.5 further; with a wid of 1280 the centres land near -427, -142, 142 and 427.
        localPosition.x = -wid/2.0f + wid*0.1667f;

        for (int i = 0; i < 4; i++)
        {
            this.cechaView[i].transform.localPosition = localPosition;
            // All four up buttons share one handler, which tells them apart by sender; the loop
            // assumes each array holds at least four entries.
            UIEventListener.Get(this.cechaButtonUP[i]).onClick += this.wybranoUPCechy;
            localPosition.x += szerCechaView;
        }

        this.aktualizujWidok();
    }

    private void wybranoUPCechy(GameObject sender)
    {
        for (int i = 0; i < this.cechaButtonUP.Length; i++)
        {
            if (sender == this.cechaButtonUP[i])
            {
                // The array index is cast straight to TypCechyPojazdu, so the button order must
                // match the enum order.
                this.upgradeowanaCecha = (TypCechyPojazdu) i;

                int aktualnyPoziomCechy = DaneGlobalne.dajPoziomCechyPojazdu(DaneGlobalne.numerWybranegoSamochodu,
                    this.upgradeowanaCecha);
                // The price is looked up for the level one above the current one.
                int kosztUlepszenia = DaneGlobalne.dajCeneUlepszenia(DaneGlobalne.numerWybranegoSamochodu, aktualnyPoziomCechy + 1,
                    this.upgradeowanaCecha);

                String CharackterName = string.Empty;
                String CharackterUpgrade = string.Empty;

                switch (this.upgradeowanaCecha)
                {
                    case TypCechyPojazdu.czasDopalacza:
                        CharackterName = "Afterburner Duration";
                        break;
                    case TypCechyPojazdu.naped:
                        CharackterName = "Wheel Drive";
                        break;
                    case TypCechyPojazdu.silaDopalacza:
                        CharackterName = "Afterburner Power";
                        break;
                    case TypCechyPojazdu.modyfikatorSilyNosnej:
                        CharackterName = "Lift";
                        break;
                }

                CharackterUpgrade += "Upgrade cost: " + kosztUlepszenia.ToString("# ### ##0") + " coins";

                // Both branches open the same popup with the same callback; only the button text
                // and an extra shortfall line differ.
                if (kosztUlepszenia <= DaneGlobalne.dajIloscKasy())
                {
                    this.menuMenager.wyswietlPopUpZakupow(CharackterName, CharackterUpgrade, "Buy",
                        this.zamknietoPopUP);
                }
                else
                {
                    CharackterUpgrade += "\nYou need " + (kosztUlepszenia - DaneGlobalne.dajIloscKasy()).ToString("# ### ##0") + " more coins";
                    this.menuMenager.wyswietlPopUpZakupow(CharackterName, CharackterUpgrade, "Get Coins",
                        this.zamknietoPopUP);
                }

                break;
            }
        }
    }

    private void zamknietoPopUP(UIPopupState wybranaOpcja)
    {
        if (wybranaOpcja == UIPopupState.CANCEL)
        {
            return;
        }

        // Level, price and coins are read again here rather than carried over from the popup, so
        // the choice acts on the state at close time: with enough coins it buys the upgrade,
        // otherwise the non-cancel option opens the shop.
        int aktualnyPoziomCechy = DaneGlobalne.dajPoziomCechyPojazdu(DaneGlobalne.numerWybranegoSamochodu,
            this.upgradeowanaCecha);
        int kosztUlepszenia = DaneGlobalne.dajCeneUlepszenia(DaneGlobalne.numerWybranegoSamochodu, aktualnyPoziomCechy + 1,
            this.upgradeowanaCecha);
        if (kosztUlepszenia <= DaneGlobalne.dajIloscKasy())
        {
            DaneGlobalne.zwiekszPoziomCechyPojazdu(DaneGlobalne.numerWybranegoSamochodu, this.upgradeowanaCecha);
            DaneGlobalne.odejmijKase(kosztUlepszenia);
            this.aktualizujWidok();
            NGUITools.PlaySound(this.menuMenager.kupowanieClip, 0.5f, 1.0f);
        }
        else
        {
            this.menuMenager.zaladujPanel(TypPanelu.sklep);
        }
    }

    public void aktualizujWidok()
    {
        String napisWybranyTyp = string.Empty;
        int numerSwiata = Zawody.dajObecnySwiat();
        TypSkoczni typ = Zawody.dajTypObecnejSkoczni();
        switch (typ)
        {
            case TypSkoczni.normalna:
                napisWybranyTyp = "Normal Hill";
                break;
            case TypSkoczni.duza:
                napisWybranyTyp = "Large Hill";
                break;
            case TypSkoczni.mamucia:
                napisWybranyTyp = "Flying Hill";
                break;
        }

        String napis = "World " + numerSwiata + " - " + napisWybranyTyp;

        float rekordSkoczni = DaneGlobalne.dajRekord(numerSwiata, typ);

        float rekordPojazdu = DaneGlobalne.dajRekordPojazdu(DaneGlobalne.numerWybranegoSamochodu,
            numerSwiata, typ);

        napis += "\nHill Record: " + rekordSkoczni + "m   Vehicle Record: " + rekordPojazdu + "m";
        
        this.naglowekLabel.text = napis;

        for (int i = 0; i < 4; i++)
        {
            TypCechyPojazdu typCechy = (TypCechyPojazdu) i;

            this.cechaPoziom[i].text = DaneGlobalne.dajPoziomCechyPojazdu(DaneGlobalne.numerWybranegoSamochodu,
                typCechy) + "/" + DaneGlobalne.dajMaksymalnyPoziomUlepszenia(DaneGlobalne.numerWybranegoSamochodu,
                    typCechy);

            // At or above the maximum, the up button is hidden and the max label shown, so no
            // purchase popup can open for that trait.
            if (DaneGlobalne.dajPoziomCechyPojazdu(DaneGlobalne.numerWybranegoSamochodu, typCechy) >=
                DaneGlobalne.dajMaksymalnyPoziomUlepszenia(DaneGlobalne.numerWybranegoSamochodu,
                    typCechy))
            {
                this.cechaNapisMax[i].SetActive(true);
                this.cechaButtonUP[i].SetActive(false);
            }
            else
            {
                this.cechaNapisMax[i].SetActive(false);
                this.cechaButtonUP[i].SetActive(true);
            }
        }
    }
}
