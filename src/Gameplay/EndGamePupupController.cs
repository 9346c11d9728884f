/*
 * Shows the end-of-battle popup. Init ends the game, hides all stars, applies the victory or
 * defeat look and schedules Open two seconds later. Open freezes game time and builds a tween
 * sequence on unscaled time that brings the popup forward, grows the background, pops in the
 * buttons and then reveals the earned stars one at a time. The star count comes from battle level
 * and remaining health, and is also saved as the current map's status. Close hides the popup
 * again.
 */
using UnityEngine;
using Gameplay.Data;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Gameplay;

namespace Gameplay
{
    public class EndGamePupupController : PopupController
    {

        [SerializeField]
        private Text endgameStatus;
        [SerializeField]
        private ButtonController restartButton;
        [SerializeField]
        private ButtonController continueButton;

        [SerializeField]
        private List<GameObject> lstStar;

        [SerializeField]
        private EndGameEffectsController endGameEffectsController;
        [SerializeField]
        private GameObject defeatBlur;

        [Header("Component")]
        [SerializeField]
        private GameObject Bg;
        [SerializeField]
        private GameObject textImageVictory;

        [SerializeField]
        private GameObject textImageDefeat;
        [SerializeField]
        private GameObject groupStars;

        [SerializeField]
        private Sprite topWinSprite;
        [SerializeField]
        private Sprite botWinSprite;
        [SerializeField]
        private Sprite topLoseSprite;
        [SerializeField]
        private Sprite BotLoseSprite;

        [SerializeField]
        private Image topImage;
        [SerializeField]
        private Image botImage;



        RectTransform BgRectTransform;
        Sequence mySequence;

        /// <summary>
        /// Index of the next star OpenStar activates; it is reset to 0 before the star steps are
        /// queued, so the callbacks walk lstStar in order.
        /// </summary>
        int starIndex;
        /// <summary>
        /// Replaced by CalculatorStarCount on every open; it must not exceed lstStar's count,
        /// because OpenWithEffect indexes lstStar with it.
        /// </summary>
        int numberStar = 4;

        float delayTimeToOpen = 2.0f;

        public void Awake()
        {
            BgRectTransform = Bg.GetComponent(typeof(RectTransform)) as RectTransform;
        }


        public void Init(BattleStatus battleStatus)
        {
            GameplayManager.Current.EndGame();
            Reset();
            // Invoke waits in scaled time, and timeScale is set to zero only once Open actually
            // runs.
            InvokeOpen();
            switch (battleStatus)
            {
                case BattleStatus.Victory:
                    Victory();
                    break;
                case BattleStatus.Defeat:
                    Defeat();
                    break;
                default:
                    break;
            }
        }

        private void InvokeOpen()
        {
            Invoke("Open", delayTimeToOpen);
        }

        public void OnDrawGizmosSelected()
        {
        }
        protected override void OnClick()
        {
            base.OnClick();
        }

        public override void Open()
        {
            base.Open();
            // Freezes gameplay; the open sequence and the defeat tint both ignore time scale, so
            // they still play.
            Time.timeScale = 0;
            OpenWithEffect();
        }

        public override void Close()
        {
            base.Close();
            gameObject.SetActive(false);
        }

        #region private function
        private void Victory()
        {
            topImage.sprite = topWinSprite;
            botImage.sprite = botWinSprite;
            endgameStatus.text = "Victory!";
            groupStars.SetActive(true);
            defeatBlur.SetActive(false);


        }

        private void Defeat()
        {
            topImage.sprite = topLoseSprite;
            botImage.sprite = BotLoseSprite;
            endgameStatus.text = "Defeat!";
            groupStars.SetActive(false);

            defeatBlur.SetActive(true);
            defeatBlur.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 0);

            defeatBlur.transform.DOKill();

            // Fades from transparent to a reddish tint at 50/255 alpha over 3 seconds, on unscaled
            // time so it keeps going after timeScale becomes zero.
            Tweener tw = DG.Tweening.ShortcutExtensions46.DOColor(defeatBlur.GetComponent<UnityEngine.UI.Image>(), new Color(249.0f / 255.0f, 77.0f / 255.0f, 77.0f / 255.0f, 50.0f / 255.0f), 3).SetUpdate(true);
        }

        private void Reset()
        {
            foreach (GameObject star in lstStar)
            {
                star.SetActive(false);
            }
        }

        private void CalculatorStarCount()
        {

            // Health is passed as a percentage, e.g. 15 of 20 health gives 100*15/20 = 75; the
            // resulting star count is then stored for the current map.
            numberStar = Parameter.StarParameter.Instance.GetStar((int)GameData.Instance.BattleLevel,
                                                                            100 * GameData.Instance.CurrentHealth / GameData.Instance.TotalHealth);
            Middle.UserData.Instance.SetMapStatus(GameData.Instance.MapID, numberStar);
        }


        [ContextMenu("OpenWithEffect")]
        private void OpenWithEffect()
        {
            Camera.main.transform.position = new Vector3(0, 0, -10);

            transform.localPosition = new Vector3(0, 0, -1000.0f);
            gameObject.SetActive(true);



            // Collapsed to height 180; the bg tween later grows it to 322 while the width stays at
            // 628.
            BgRectTransform.sizeDelta = new Vector2(628, 180);


            continueButton.transform.localScale = Vector3.zero;
            restartButton.transform.localScale = Vector3.zero;


            // Steps play one after another on unscaled time, e.g. with 3 stars the whole sequence
            // takes 0.5+0.3+0.3+0.1+3×0.4 = 2.4 seconds.
            mySequence = DOTween.Sequence();


            //pass to front
            mySequence.SetUpdate(true);
            mySequence.Append(transform.DOMoveZ(0, 0.5f).SetEase(Ease.InCirc));

            mySequence.AppendInterval(0.3f);
            // Open bg
            mySequence.Append(DOVirtual.Float(180, 322, 0.3f, SetBgSize));

            



            mySequence.Append(continueButton.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.InCirc));
            // Join runs the restart button's scale-up at the same time as the continue button's.
            mySequence.Join(restartButton.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.InCirc));


          


            //open star

            CalculatorStarCount();


            starIndex = 0;
            // Each star adds a callback that activates the next star, then an overshoot to 1.5
            // scale over 0.3 s and a settle back to 1 over 0.1 s.
            for (int i = 0; i < numberStar; i++)
            {
                GameObject star = lstStar[i];

                star.transform.localScale = Vector3.zero;

                star.transform.DOKill();

                mySequence.AppendCallback(OpenStar);
                mySequence.Append(star.transform.DOScale(Vector3.one * 1.5f, 0.3f).SetEase(Ease.InOutBack));

                mySequence.Append(star.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear)); ;
            }




            // Runs after every star step, snapping the popup's world position to the origin.
            mySequence.AppendCallback(FakeSet);



        }


        private void OpenStar()
        {
            // Relies on starIndex having been reset in OpenWithEffect; each call advances it by
            // one.
            GameObject star = lstStar[starIndex];
            star.SetActive(true);
            star.GetComponent<UnityAnimation>().Play();
            starIndex++;
        }



        private void SetBgSize(float ySize)
        {
            BgRectTransform.sizeDelta = new Vector2(628, ySize);
        }

        private void EffectVictory()
        {

        }

        private void EffectDefeat()
        {
         
        }

        private void FakeSet() { 
            transform.position = new Vector3(0, 0, 0);
        }
        #endregion

    }
}
