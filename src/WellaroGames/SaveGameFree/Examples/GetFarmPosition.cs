/*
 * When this object enters a trigger, a saved per-farm counter allows a one-time placement. The
 * trigger must have the same farm tag (Farm1 to Farm4) and be named "FarmPosition". The counter is
 * then raised and saved, a warning window tweens in, and the object tweens onto the trigger's
 * position and rotation. After the move, ManageObjectsPosition hides positions and SavePosition
 * stores the result.
 */
using UnityEngine;
using WellaroGames.SaveGameFree;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{

    public class GetFarmPosition : MonoBehaviour
    {
        /// <summary>
        /// Per-farm counters, each also passed as the default to SaveGame.Load when its key is
        /// absent. Start loads only the Farm1 key; the other keys are read from SaveGame in
        /// OnTriggerEnter.
        /// </summary>
        private int onTriggerValueF1;
        private int onTriggerValueF2;
        private int onTriggerValueF3;
        private int onTriggerValueF4;
        public GameObject placinWarnWindow;
        void Start()
        {
            onTriggerValueF1 = SaveGame.Load<int>("TriggerValueF1", onTriggerValueF1);

        }
        /// <summary>
        /// There are four separate if checks, not else-if. A GameObject has one tag, so at most one
        /// block runs per contact.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            // The check reads the saved value, not the field, so once the key holds 1, later
            // contacts skip this block, including after a reload.
            if (gameObject.tag == "Farm1" && other.gameObject.tag == "Farm1" && other.gameObject.name == "FarmPosition" && SaveGame.Load<int>("TriggerValueF1", onTriggerValueF1) == 0)
            {
                // The counter goes from 0 to 1 and is saved before any tween starts, so a second
                // contact during the animation fails the check.
                onTriggerValueF1++;
                SaveGame.Save<int>("TriggerValueF1", onTriggerValueF1);
                
                // The nested callbacks set the order. The window drops to local y 0 over 1 s with
                // a bounce ease; only when it lands do the 0.3 s move and rotate start, alongside
                // a 1 s slide to -906.
                placinWarnWindow.transform.DOLocalMoveY(0f, 1f).SetEase(Ease.InBounce).OnComplete(() => {
                    gameObject.transform.DOMove(other.transform.position, 0.3f).OnComplete(() => {
                        FindObjectOfType<ManageObjectsPosition>().HidAllPositions();
                        // Save runs once the snap has ended, so the snapped position is stored.
                        gameObject.GetComponent<SavePosition>().Save();
                    });
                    gameObject.transform.DORotate(other.transform.eulerAngles, 0.3f);

                    // The zero-duration tween puts the window at 906 at once when the slide ends.
                    placinWarnWindow.transform.DOLocalMoveY(-906f, 1f).OnComplete(() => { placinWarnWindow.transform.DOLocalMoveY(906f, 0f);});

                });
                
        }
            
                // Same sequence as Farm1, keyed by "Farm2" and "TriggerValueF2"; the Farm3 and
                // Farm4 blocks repeat it with their own keys.
                if (gameObject.tag == "Farm2" && other.gameObject.tag == "Farm2" && other.gameObject.name == "FarmPosition" && SaveGame.Load<int>("TriggerValueF2", onTriggerValueF2) == 0)
                {
                    onTriggerValueF2++;
                    SaveGame.Save<int>("TriggerValueF2", onTriggerValueF2);

                    placinWarnWindow.transform.DOLocalMoveY(0f, 1f).SetEase(Ease.InBounce).OnComplete(() => {
                        gameObject.transform.DOMove(other.transform.position, 0.3f).OnComplete(() => {
                            FindObjectOfType<ManageObjectsPosition>().HidAllPositions();
                            gameObject.GetComponent<SavePosition>().Save();
                        });
                        gameObject.transform.DORotate(other.transform.eulerAngles, 0.3f);

                        placinWarnWindow.transform.DOLocalMoveY(-906f, 1f).OnComplete(() => { placinWarnWindow.transform.DOLocalMoveY(906f, 0f); });

                    });

                }

                if (gameObject.tag == "Farm3" && other.gameObject.tag == "Farm3" && other.gameObject.name == "FarmPosition" && SaveGame.Load<int>("TriggerValueF3", onTriggerValueF3) == 0)
                {
                    onTriggerValueF3++;
                    SaveGame.Save<int>("TriggerValueF3", onTriggerValueF3);

                    placinWarnWindow.transform.DOLocalMoveY(0f, 1f).SetEase(Ease.InBounce).OnComplete(() => {
                        gameObject.transform.DOMove(other.transform.position, 0.3f).OnComplete(() => {
                            FindObjectOfType<ManageObjectsPosition>().HidAllPositions();
                            gameObject.GetComponent<SavePosition>().Save();
                        });
                        gameObject.transform.DORotate(other.transform.eulerAngles, 0.3f);

                        placinWarnWindow.transform.DOLocalMoveY(-906f, 1f).OnComplete(() => { placinWarnWindow.transform.DOLocalMoveY(906f, 0f); });

                    });

                }

                if (gameObject.tag == "Farm4" && other.gameObject.tag == "Farm4" && other.gameObject.name == "FarmPosition" && SaveGame.Load<int>("TriggerValueF4", onTriggerValueF4) == 0)
                {
                    onTriggerValueF4++;
                    SaveGame.Save<int>("TriggerValueF4", onTriggerValueF4);

                    placinWarnWindow.transform.DOLocalMoveY(0f, 1f).SetEase(Ease.InBounce).OnComplete(() => {
                        gameObject.transform.DOMove(other.transform.position, 0.3f).OnComplete(() => {
                            FindObjectOfType<ManageObjectsPosition>().HidAllPositions();
                            gameObject.GetComponent<SavePosition>().Save();
                        });
                        gameObject.transform.DORotate(other.transform.eulerAngles, 0.3f);

                        placinWarnWindow.transform.DOLocalMoveY(-906f, 1f).OnComplete(() => { placinWarnWindow.transform.DOLocalMoveY(906f, 0f); });

                    });

                }
            }
        }
}
