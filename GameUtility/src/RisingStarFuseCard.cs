/*
 * Plays the star-upgrade sequence: it shows the main card and the fed cards, fills a progress bar,
 * shakes the card and flickers in the new star, then shows the result text and a pulsing continue
 * prompt. Init resets all the state and enables the component so that Update drives the bar. Once
 * the bar reaches 100, Update disables itself and starts ShowRisingInfo. Shock and ShowStar both
 * run until the bar's fillAmount reaches 1, so they end together with the bar. Continue stops the
 * prompt and returns control to RisingStarUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RisingStarFuseCard : MonoBehaviour {

    public UIFilledSprite _loadingSprite;
    public UILabel _loadingLab;
    public UISprite _loadingSpriteBackground;
    public GeneralFrame _mainCard;
    public GeneralFrame[] _oblationCard;
    public Animation _card;
    public RisingStarUI _risingStarUI;
    public Transform _mainCardStar;
    public Transform _shockCard;
    public GameObject _continue;
    public UILabel _onClickContinue;
    public UILabel _labText;

    /// <summary>
    /// _startDelay is the wait in seconds before the bar starts. _scheduleTime is the seconds the
    /// bar then takes to go from 0 to 100.
    /// </summary>
    public float _startDelay = 2f;
    public float _scheduleTime = 3f;

    private float _time;
    private float _schedule;
    private uint _id;
    private PlayerGeneral _general;
    private PlayerGeneral[] _oblations;
    private int _generalStar;
    private bool _shock;
    private Vector3 _bakCardPos = Vector3.zero;

    public void Init(uint main, PlayerGeneral[] oblation){
        _oblations = oblation;
        _id = main;
        _general = Player.Instance.getGeneral(_id);

        _mainCard.Show(_id);
        for (int i = 0; i < oblation.Length; i++) {
            // Each fed general goes to the card slot of the same index, so oblation must not be
            // longer than _oblationCard.
            _oblationCard[i].Show(oblation[i]);
        }

        // One less than the general's current star count.
        _generalStar = _general.star - 1 ;

        foreach (Transform tf in _mainCardStar) {
            // Star children are named by number. The first child, in child order, whose number is
            // above _generalStar is hidden, and the loop stops there.
            if (int.Parse(tf.name) > _generalStar) {
                tf.GetComponent<UISprite>().alpha = 0;
                break;
            }
        }
        _time = 0;
        _schedule = 0f;
        enabled = true;

        _card.Play();

        _loadingSprite.fillAmount = 0;
        _shock = false;

        _onClickContinue.alpha = 0f;
        _continue.collider.enabled = false;
        _loadingSpriteBackground.enabled = true;
        _loadingSprite.enabled = true;
        _labText.text = string.Empty;
    }

    public void Update() {
        _time += Time.deltaTime;
        if (_time > _startDelay) {
            // The bar gains 100 / _scheduleTime per second. With the defaults it starts after 2 s
            // and reaches 100 about 3 s later.
            _schedule += 100f*Time.deltaTime / _scheduleTime;
            // _shock makes sure the two coroutines start only once per Init.
            if (!_shock) {
                StartCoroutine(Shock());
                StartCoroutine(ShowStar());
                _shock = true;
            }
        }
        _loadingLab.text = Mathf.FloorToInt(_schedule).ToString()+ "/ 100";
        _loadingSprite.fillAmount = _schedule / 100f;

        if (_schedule >= 100f) {
            // Turning the component off stops Update, so this completion block runs once. Setting
            // fill to 1 also ends Shock and ShowStar.
            enabled = false;
            _loadingSprite.fillAmount = 1f;
            _loadingSpriteBackground.enabled = false;
            _loadingSprite.enabled = false;
            _loadingLab.text = string.Empty;

            string des = GameConfig.Instance.GetGloableString(8078);
            // The result string is picked by the star number _generalStar + 1. Stars 1–4 each have
            // their own string, and 5 or any other value uses the last one. The attribute gain for
            // that star is formatted in too.
            switch (_generalStar + 1) { 
            case 1:
                _labText.text = string.Format(des, GameConfig.Instance.GetGloableString(8079), GameConfig.Instance.getStarAttrUp(_generalStar + 1));
                break;
                case 2:
                _labText.text =string.Format(des,GameConfig.Instance.GetGloableString(8080), GameConfig.Instance.getStarAttrUp(_generalStar + 1));
                break;
                case 3:
                _labText.text = string.Format(des, GameConfig.Instance.GetGloableString(8081), GameConfig.Instance.getStarAttrUp(_generalStar + 1));
                break;
                case 4:
                _labText.text = string.Format(des, GameConfig.Instance.GetGloableString(8082), GameConfig.Instance.getStarAttrUp(_generalStar + 1));
                break;
                case 5:
                default:
                _labText.text = string.Format(des, GameConfig.Instance.GetGloableString(8083), GameConfig.Instance.getStarAttrUp(_generalStar + 1));
                break;
            }
            // Started by name so that Continue can stop it with StopCoroutine using the same name.
            StartCoroutine("ShowRisingInfo");
        }
    }

    public IEnumerator Shock()
    {
        float[] shock = new float[]{1,-1,-1,1,1,-2,2,-1,-1,1};

        _bakCardPos = _shockCard.localPosition;
        int count = 0;
        // Every 0.01 s, the same entry of the offset table is added to both x and y, cycling
        // through the table. The saved position is restored once the bar is full.
        while (_loadingSprite.fillAmount < 1f) {
            if (count >= shock.Length) {
                count = 0;
            }
            Vector3 pos = _shockCard.localPosition;
            pos.y += shock[count];
            pos.x += shock[count++];
            _shockCard.localPosition = pos;
            yield return new WaitForSeconds(0.01f);
        }
        _shockCard.localPosition = _bakCardPos;
    }

    public IEnumerator ShowStar()
    {
        // The star to animate is the child whose name equals _generalStar + 1.
        int i = _generalStar+1;
        string star =i.ToString();

        UISprite starSprite = null;
        foreach (Transform tran in _mainCardStar)
        {
            if (tran.name == star)
            {
                starSprite = tran.GetComponent<UISprite>();
                break;
            }
        }

        if (starSprite != null) 
        {
            bool add = true;
            starSprite.alpha = 0f;
            // The alpha rises by 0.05 until it passes the bar's fill and then falls by 0.1 to 0.
            // For example, at a fill of 0.3 it climbs to about 0.35 and drops back. It can reach 1
            // only as the bar fills, and then it is set to 1 and the star sound plays.
            while (starSprite.alpha < 1f)
            {
                if (add)
                {
                    starSprite.alpha += 0.05f;

                    if (starSprite.alpha > _loadingSprite.fillAmount)
                    {
                        add = false;
                    }
                }
                else
                {
                    starSprite.alpha -= 0.1f;
                    if (starSprite.alpha <= 0f)
                    {
                        starSprite.alpha = 0f;
                        add = true;
                    }
                }

                yield return new WaitForSeconds(0.05f);
            }
            starSprite.alpha = 1f;

            AudioManager.Instance.PlaySound("UI_Star_01");
        }
    }

    public IEnumerator ShowRisingInfo()
    {
        // After a one-second wait, the continue button's collider is enabled, so clicks count only
        // from then on.
        yield return new WaitForSeconds(1f);
        
        _continue.collider.enabled = true;
        _onClickContinue.alpha = 0f;

        bool add = true;
        // The prompt fades between 0 and 1 in 0.1 steps every 0.05 s with no end condition. Only
        // StopCoroutine in Continue ends it.
        while (true)
        {
            if (add)
            {
                _onClickContinue.alpha += 0.1f;

                if (_onClickContinue.alpha > 1f)
                {
                    _onClickContinue.alpha = 1f;
                    add = false;
                }
            }
            else
            {
                _onClickContinue.alpha -= 0.1f;
                if (_onClickContinue.alpha < 0f)
                {
                    _onClickContinue.alpha = 0f;
                    add = true;
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void Continue() {
        StopCoroutine("ShowRisingInfo");
        _risingStarUI.ShowRisingStarStart();

        TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.generalStar_end);

    }
}
