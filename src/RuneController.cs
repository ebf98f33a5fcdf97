/*
 * Keeps up to three runes in slots parts1 to parts3, chosen by each rune's parts number. DressRune
 * handles the swap: the rune in the slot is undressed and returned, and the new one gets this
 * controller's role before Dress.
 */
using UnityEngine;


public class RuneController : BaseController
{
    public Rune parts1;

    public Rune parts2;

    public Rune parts3;

    public Rune DressRune(Rune e)
    {
        Rune returnRune = null;
        switch (e.parts)
        {
            case 1:
                if (parts1 != null)
                {
                    parts1.Undress();
                    returnRune = parts1;
                    parts1 = null;
                }
                // When e is the rune already in the slot, returnRune equals e, so it stays
                // undressed and the slot empty: dressing the same rune twice takes it off. A parts
                // value other than 1 to 3 changes nothing and returns null.
                if (returnRune != e)
                {
                    parts1 = e;
                    parts1.role = role;
                    parts1.Dress();
                }
                break;
            case 2:
                if (parts2 != null)
                {
                    parts2.Undress();
                    returnRune = parts2;
                    parts2 = null;
                }
                if (returnRune != e)
                {
                    parts2 = e;
                    parts2.role = role;
                    parts2.Dress();
                }
                break;
            case 3:
                if (parts3 != null)
                {
                    parts3.Undress();
                    returnRune = parts3;
                    parts3 = null;
                }
                if (returnRune != e)
                {
                    parts3 = e;
                    parts3.role = role;
                    parts3.Dress();
                }
                break;
        }
        return returnRune;
    }

    public void UnloadRune(int parts)
    {
        switch (parts)
        {
            case 1:
                // Unloading only clears the slot reference; Undress is not called here.
                parts1 = null;
                break;

            case 2:
                parts2 = null;
                break;
            case 3:
                parts3 = null;
                break;
        }
    }
}
