/*
 * Stores a house and a target transform, then PlaceNow tweens the house onto that target's
 * position and rotation over 0.3 seconds and hides the window panel.
 */
using UnityEngine;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{
public class PlaceHome : MonoBehaviour {

	public GameObject myHouse;
    public Transform myPosition;
    public GameObject window;
   
   

    /// <summary>
    /// Only records the pair; nothing moves until PlaceNow, which needs both set.
    /// </summary>
    public void PlaceOnExactPosition(GameObject house, Transform position)
    {
        this.myHouse = house;
        this.myPosition = position;

    }

    public void PlaceNow()
    {
        // The house's SavePosition is taken now, and saves once the move has ended.
        myHouse.transform.DOMove(myPosition.transform.position, 0.3f).OnComplete(myHouse.GetComponent<SavePosition>().Save);
        myHouse.transform.DORotate(myPosition.transform.eulerAngles, 0.3f);

        //Reset the window panel

        window.SetActive(false);
        // Each zero-length tween snaps the window to local y 906, and each completion callback
        // snaps it there again.
        window.transform.DOLocalMoveY(906, 0.0f).OnComplete(() =>
        {
            window.transform.DOLocalMoveY(906, 0.0f).OnComplete(() =>
            {
                window.transform.DOLocalMoveY(906, 0.0f).OnComplete(() =>
                {



                });
            });
        });

    }


}
}
