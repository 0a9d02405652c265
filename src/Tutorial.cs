/*
 * Runs a one-time tutorial. On first launch every button is disabled, and only step 0's highlight
 * and button are enabled and pulsed. Each ShowNext moves to the next index of the parallel buttons
 * and allButtons arrays. After the last step, all buttons are re-enabled, the window slides in,
 * and a saved flag stops the tutorial from running again.
 */
using WellaroGames.SaveGameFree;
using WellaroGames.SaveGameFree.Examples;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public GameObject[] buttons;
    public Button[] allButtons;
    public GameObject window;

    int count;
    int animValue;
    // Use this for initialization
    void Start()
    {
        // AnimValue is saved as 1 only after the final step, so a missing key falls back to
        // animValue's initial 0 and starts the tutorial.
        if (SaveGame.Load<int>("AnimValue", animValue) == 0)
        {
            foreach (Button t in allButtons)
            {
                t.enabled = false;
            }
            buttons[0].SetActive(true);
            allButtons[0].enabled = true;
            AnimateButton();
        }
    }

    public void OkNow()
    {
        window.transform.DOLocalMoveX(1460f, 1f).OnComplete(() => { window.SetActive(false); });
        FindObjectOfType<ObjectsManager>().Plowing();
    }

    /// <summary>
    /// counts how many steps has been taken and makes respective changes in the buttons fields 
    /// </summary>
    public void ShowNext()
    {
        count++;
        if (count < buttons.Length)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                if (i == count)
                {
                    buttons[i].SetActive(true);
                    allButtons[i].enabled = true;
                }
                else
                {
                    buttons[i].SetActive(false);
                    allButtons[i].enabled = false;
                }
            }
            AnimateButton();
        }
        else
        {
            foreach (GameObject t in buttons)
            {
                t.SetActive(false);
            }
            foreach (Button t in allButtons)
            {
                t.enabled = true;
            }
            window.SetActive(true);
            window.transform.DOLocalMoveX(0f, 1f);
            SaveGame.Save("AnimValue", 1);
        }
    }

    /// <summary>
    /// Animate the button that player needs to click.
    /// </summary>
    public void AnimateButton()
    {
        if (count >= buttons.Length)
        {
            return;
        }
        // Pulses down to 0.9 and back to 1 in 0.2-second halves, recursing until count passes the
        // last index. count is checked again inside the callback because ShowNext may finish the
        // tutorial mid-tween.
        buttons[count].transform.DOScale(0.9f, 0.2f).OnComplete(() =>
        {
            if (count >= buttons.Length)
            {
                return;
            }
            buttons[count].transform.DOScale(1f, 0.2f).OnComplete(() =>
            {
                AnimateButton();
            });
        });
    }
}
