using UnityEngine;
using WellaroGames.SaveGameFree.Examples;
using DG.Tweening;
public class Help : MonoBehaviour {

        //Function that shows game object friend farm
        public void ShowFriendFarm(GameObject friendFarm)
        {
            // Scales to full size over 0.7 seconds, the reverse of the hide below.
            friendFarm.transform.DOScale(1, 0.7f);
        }
        //Function that hides game obeject friend farm
        public void HidFriendFarm(GameObject friendFrm)
        {
            // Scale zero hides the panel without deactivating it.
            friendFrm.transform.DOScale(0, 0.3f);
        }
}
