// Replacement for bl_Hud, the HUD marker component of an outside asset: it keeps whether the marker is shown,
// where the asset would draw it on screen.
using UnityEngine;

public class bl_Hud : MonoBehaviour
{
    public bool IsShown { get; private set; }

    public void Show()
    {
        IsShown = true;
    }

    public void Hide()
    {
        IsShown = false;
    }
}
