/*
 * Fills one ranking row either with a competition result or with a cup standing, switching the
 * separator bars on for the first and off for the second.
 */
using UnityEngine;

public class ElementListyRankingowej : MonoBehaviour
{
    public UILabel miejsce;
    public UILabel nickGracza;
    public UILabel metry1;
    public UILabel metry2;
    public UILabel wynikPunktowy;

    /// <summary>
    /// Toggled as a group, so every entry must be assigned or the toggle throws.
    /// </summary>
    public GameObject[] belkiSeparatory;

    // Use this for initialization
    void Start()
    {
    }

    public void ustawDaneZawodow(int miejsceWRankingu, string nick, float odleglosc1, float odleglosc2, float wynik)
    {
        this.miejsce.text = miejsceWRankingu.ToString() + ".";
        this.nickGracza.text = nick;

        // A distance of zero or less shows as a dash, e.g. 0 gives "-".
        if (odleglosc1 > 0.0f)
        {
            this.metry1.text = odleglosc1.ToString();
        }
        else
        {
            this.metry1.text = "-";
        }

        if (odleglosc2 > 0.0f)
        {
            this.metry2.text = odleglosc2.ToString();
        }
        else
        {
            this.metry2.text = "-";
        }
        this.wynikPunktowy.text = wynik.ToString();

        this.ustawWidocznoscSeparatorow(true);
    }

    public void ustawDanePucharu(int miejsceWRankingu, string nick, int punkty)
    {
        this.miejsce.text = miejsceWRankingu.ToString() + ".";
        this.nickGracza.text = nick;

        // Cup rows reuse the columns: points go in the second distance label and the other labels
        // are emptied.
        this.metry1.text = string.Empty;
        this.metry2.text = punkty.ToString();
        this.wynikPunktowy.text = string.Empty;

        this.ustawWidocznoscSeparatorow(false);
    }

    private void ustawWidocznoscSeparatorow(bool widocznosc)
    {
        foreach (GameObject go in this.belkiSeparatory)
        {
            go.SetActive(widocznosc);
        }
    }
}
