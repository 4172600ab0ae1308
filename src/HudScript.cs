using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(TapdaqCaller))]
[RequireComponent(typeof(ShowTapdaq))]
public class HudScript : MonoBehaviour
{
    public GameObject CameraPivot;

    bool missionStarted = false;

    public GameObject PropPositions;
    public AudioSource FollowMe;

    private bool levelOver = false;

    private GameObject fireButtons;

    public GameObject cameraEffect;

    public GameObject cameraEffect2;

    public tk2dCamera hudCamera;

    public tk2dClippedSprite TimerSprite;
    public TextMesh timerText;
    public int timeToComplete = 60;
    int TimeToComplete_Timer;
    float rate;

    public AudioSource playerWin;

    public AudioSource playerLoose;

    public AudioSource BGMusic;

    public GameObject KickButton;

    public GameObject SuperMove;

    public static event Action OnRefillBtnPressed;
    public tk2dUIProgressBar healthBar;

    public GameObject timepanel;
    public GameObject player;
    public TextMesh txtCash;
    public TextMesh txtCoin;

    public TextMesh txtLvl;
    public TextMesh txtEnemyCount;
    public TextMesh txtEscapeCount;
    public TextMesh missionDetail;
    public TextMesh missionDetail1;

    public GameObject HealthBar;
    public GameObject PowerBar;
    public tk2dSprite hBarSprite;

    public GameObject levelFailComplete;

    public GameObject hudItems;
    public GameObject gameItems;
    public GameObject pausePanel;

    private float currentPower;

    public AudioSource plusBtnSound;

    public EnemySpawnManager spawnManager;

    private int collectedCash = 0;

    public AnimateTweenUsingPositionArray RateUs;

    public AnimateTweenUsingPositionArray LevelUp;

    public AnimateTweenUsingPositionArray MissionScreen;

    public AnimateTweenUsingPositionArray EquipPanel;

    public TextMesh levelUpScreenVal;

    public AudioSource levelUpSound;

    private float i_timerBar;

    public bool Is_Escapelevel = false;

    public void setLevelOver()
    {
        levelOver = true;
    }

    public bool getLevelOver()
    {
        return levelOver;
    }

    private void OnEnable()
    {
        if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
        {
            timepanel.SetActive(false);
        }

        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
        }

        if (PreferenceManager.getEscapeLevel() < 4)
        {
            SuperMove.SetActive(false);
        }

        PlayerScript.OnGameOver += gameOver;

        AdManager.LoadMopub();

        Constants.cashcollected = 0;

        Constants.lastSurvKilled = 0;

        Constants.isGameOver = true;
    }

    private void OnDisable()
    {
        PlayerScript.OnGameOver -= gameOver;
    }

    private void Start()
    {
        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT && Constants.CameraPivotLastRotation != Quaternion.identity)
        {
            CameraPivot.transform.localRotation = Constants.CameraPivotLastRotation;
            player.transform.localRotation = Constants.PlayerLastRotation;
        }

        UpdateCash();

        hudItems.SetActive(false);

        MissionScreen.MoveToPostion(0, false, 0f, delegate
        {
            Methods.pauseGame();
        });
    }

    void Awake()
    {
        this.GetComponent<TapdaqCaller>().CurrentLevel = getCurrentLevel;
        this.GetComponent<ShowTapdaq>().CurrentLevel += getCurrentLevel;
    }

    public int getCurrentLevel()
    {
        return Constants.Selected_Level;
    }

    public void onCashPicked(int val)
    {
        collectedCash += val;
        Constants.cashcollected += val;
        UpdateCash();
    }

    public void onHealthPicked(int val)
    {
        HealthController _HealthController = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
        if (_HealthController.health != 0 && _HealthController.health < _HealthController.TotalHealth)
        {
            _HealthController.health = Math.Min(_HealthController.health + val, _HealthController.TotalHealth);
        }
        updateHealthBar((float)(_HealthController.health) / (float)(_HealthController.TotalHealth));
    }

    public void onTimePicked(int val)
    {
        TimeToComplete_Timer += val;
        rate = i_timerBar / ((float)(TimeToComplete_Timer) * 1.0f);
    }

    public void onPlayerHit(float health, float MaxHealth)
    {
        updateHealthBar((health / MaxHealth));

        if (health <= 0)
        {
            //call game failed routine
            gameOver();

            if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            {
                PreferenceManager.setSurvLast(Constants.lastSurvKilled);
                if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
                {
                    PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
                }
            }
        }
    }

    IEnumerator startTimer()
    {
        TimeToComplete_Timer = timeToComplete;
        while (TimeToComplete_Timer >= 0)
        {
            int mins = TimeToComplete_Timer / 60;
            int secs = TimeToComplete_Timer % 60;
            timerText.text = mins.ToString("00") + ":" + secs.ToString("00");
            --TimeToComplete_Timer;
            yield return new WaitForSeconds(1f);
        }

        if(Constants.isGameOver && !levelOver)
            gameOver();
    }

    IEnumerator TimerProgress() {
        rate = 1.0f / ((float)(timeToComplete) * 1.0f);

        i_timerBar = 1;
        while (i_timerBar > 0)
        {
            i_timerBar -= Time.deltaTime * rate;
            TimerSprite.ClipRect = new Rect(0f, 0f, i_timerBar, 1f);
            yield return 0;
        }
    }

    public void updateHUD()
    {

    }

    public void OnPausePressed()
    {
        hudItems.SetActive(false);
        pausePanel.SetActive(true);
        Methods.pauseGame();
    }

    public void OnResumePressed()
    {
        if (missionStarted)
        {
            hudItems.SetActive(true);
        }

        pausePanel.SetActive(false);

        EquipPanel.MoveToPostion(1, false, 0f);

        Methods.resumeGame();
    }

    public void OnMenuPressed()
    {
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;

        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Methods.resumeGame();
        StartCoroutine("onMenuPressedRoutine");
    }

    IEnumerator onMenuPressedRoutine()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.MP_INTER_AD_SUCCESS)
        {
            showAd();
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            Application.LoadLevel("Menu");

            yield break;
        }

        Application.LoadLevel("Menu");
    }

    public void onNextPressed()
    {
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();
        StartCoroutine("onNextPressedRoutine");
    }

    IEnumerator onNextPressedRoutine()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.MP_INTER_AD_SUCCESS)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        Constants.OnNextPressed = true;

        SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");

        OnMenuPressed();
    }

    private void showAd()
    {
        if (!Constants.IsFromCinematics)
        {
            AdManager.ShowMopub();
        }
        else
        {
            Constants.IsFromCinematics = false;
        }
    }
    
    void UpdateCash()
    {
        Methods.UpdateText(txtCash, collectedCash.ToString());
    }

    public void updateHealthBar(float hp)
    {
        healthBar.Value = 1 - hp;

        if (hp < 0.5)
        {
        }
    }

    public void gameOver()
    {

        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0f;

        playerLoose.Play();
        Invoke("ResumeBgMusic", 5);

        this.GetComponent<ShowTapdaq>().onAdClose -= showGameoverAfterDelay2;
        this.GetComponent<ShowTapdaq>().onAdClose += showGameoverAfterDelay2;
        this.GetComponent<ShowTapdaq>().ShowTapDaqAd();

        if (!GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
        {
            StartCoroutine(showGameoverAfterDelay());
        }

        Invoke("playermovementdisabled", 0.5f);
    }

    void showGameoverAfterDelay2()
    {
        StartCoroutine(showGameoverAfterDelay());
    }

    IEnumerator showGameoverAfterDelay()
    {
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = true;
            Enemy.GetComponent<AIController>().MoveToDefaultLocation();
            Enemy.GetComponent<AIController>().OnAttackEnd();
        }

        setLevelOver();
        Constants.isGameOver = true;
        hudItems.SetActive(false);

        if (cameraEffect2 != null)
        {
            cameraEffect2.transform.parent = null;
            Time.timeScale = 0.2f;
            cameraEffect2.SetActive(true);
            LeanTween.moveLocalY(cameraEffect2, 7f, 1f).setOnComplete(resetTimeScale);
            LeanTween.rotateY(cameraEffect2, -500, 1);
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(2f);
        }

        levelFailComplete.gameObject.SetActive(true);

        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:ModeScreen:" + Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level + ":Fail");
    }
    void onRetryPressed()
    {
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();
        StartCoroutine("onRetryPressedRoutine");
    }

    IEnumerator onRetryPressedRoutine()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.MP_INTER_AD_SUCCESS)
        {
            AdManager.ShowMopub();
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            Application.LoadLevel("Menu");

            yield break;
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();

            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                Application.LoadLevel("hintMode");
            else
                Application.LoadLevel("office environment");
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }

    public void setMissionDetailText(string txt)
    {
        Methods.UpdateText(missionDetail, txt);
        Methods.UpdateText(missionDetail1, "Night  " + Constants.Selected_Level);
    }
    
    public void onMissionContinuePressed()
    {
        if (spawnManager.wife != null && spawnManager.def.isEscapeLevel)
        {
            Invoke("playfollowme", 2f);
        }
        missionStarted = true;
        Methods.resumeGame();
        MissionScreen.MoveToPostion(1, false, 0f);
        hudItems.SetActive(true);
        spawnManager.EnableEnemies();
        spawnManager.survival_mode_started = true;

        PropPositions.collider.enabled = true;

        if (Constants.SelectedGameMode != Constants.GAME_MODE.SURVIVAL)
        {
            StartCoroutine(TimerProgress());
            StartCoroutine(startTimer());
        }
    }
    
    public void playfollowme()
    {
        Methods.playSound(FollowMe);
    }
    public void playermovementdisabled()
    {
        player.GetComponent<CharacterController>().enabled = false;
        player.GetComponent<Controller3DExample>().enabled = false;
        player.GetComponent<Animator>().SetFloat("Translate", 0f);
        player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic =true;
    }

    public void DisableAllEnemies()
    {
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag("EnemyTank");
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.SetActive(false);
        }
    }

    public void lvlComplete(bool isescapelevel)
    {
        Invoke("DisableAllEnemies", 1);

        GameObject BackGroundMusic = GameObject.FindGameObjectWithTag("BackGroundMusic");
        if(BackGroundMusic)
        {
            BackGroundMusic.GetComponent<AudioSource>().volume = 0f;
        }

        playerWin.Play();
        Invoke("ResumeBgMusic", 5);
        Invoke("playermovementdisabled",0.5f);

        int existingCash = PreferenceManager.getPlayerCash();
        GameObject[] CashBonuses = GameObject.FindGameObjectsWithTag("CashBonus");
        foreach (GameObject CashBonus in CashBonuses)
        {
            collectedCash += CashBonus.GetComponent<Bonus>().value;
        }

        PreferenceManager.setPlayerCash(existingCash + collectedCash);

        PreferenceManager.setXP(PreferenceManager.getXP() + (collectedCash / 10));

        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:ModeScreen:" + Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level + ":Success");

        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {
            if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
            }
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            if (PreferenceManager.getRiotLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);
            }
        }

        Is_Escapelevel = isescapelevel;

        this.GetComponent<ShowTapdaq>().onAdClose += ShowLevelCompleteFailScreen;
        this.GetComponent<ShowTapdaq>().ShowTapDaqAd();

        if (!GetComponent<ShowTapdaq>().tapdaqManager.PH2_Ad.isloaded)
        {
            StartCoroutine(showLvlCompleteAfterDelay(isescapelevel));
        }
    }

    public void ShowLevelCompleteFailScreen()
    {
        StartCoroutine(showLvlCompleteAfterDelay(Is_Escapelevel));
    }

    IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
    {
        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            Constants.CameraPivotLastRotation = CameraPivot.transform.localRotation;
            Constants.PlayerLastRotation = player.transform.localRotation;
        }
        else
        {
            Constants.CameraPivotLastRotation = Quaternion.identity;
            Constants.PlayerLastRotation = Quaternion.identity;
        }

        setLevelOver();
        Constants.isGameOver = false;
        hudItems.SetActive(false);

        if (cameraEffect != null)
        {
            Time.timeScale = 0.2f;
            cameraEffect.SetActive(true);
            LeanTween.rotateY(cameraEffect, -200, 1).setOnComplete(resetTimeScale);
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(2f);
        }

        if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
        {
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
            Constants.level = PreferenceManager.getXP_LEVEL();
        }

        if (!PreferenceManager.HasRatedUs)
        {
            if (PreferenceManager.getEscapeLevel() == 5 || PreferenceManager.getEscapeLevel() == 8)
            {
                RateUs.MoveToPostion(0, false, 0f);
            }
        }

        levelFailComplete.gameObject.SetActive(true);

        this.GetComponent<ShowTapdaq>().CurrentLevel += getCurrentLevel;
    }

    void resetTimeScale()
    {
        Time.timeScale = 1f;
    }

    public void onBackPause()
    {
        Methods.pauseGame();
        hudItems.SetActive(false);
        pausePanel.SetActive(true);
        if (fireButtons != null)
        {
            fireButtons.SetActive(false);
        }
    }
    
    void OnLevelUpContinuePressed()
    {
        LevelUp.MoveToPostion(1, false, 0f, delegate
        {
        });
    }

    void ShowLevelUpScreen(int level)
    {
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0, false, 0f);

        EnergyManager.FillEnergy();

        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0f;

        Methods.playSound(levelUpSound);

        Invoke("ResumeBgMusic", 5);
    }

    public void ResumeBgMusic()
    {
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
    }

    void RateUsYES()
    {
        PreferenceManager.HasRatedUs = true;
#if UNITY_ANDROID
        Application.OpenURL(Constants.GP_GAME_URL);
#elif UNITY_IOS
        Application.OpenURL(Constants.APP_STORE_URL);
#endif

    }

    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1, false, 0f);
    }

    void RateUsLATER()
    {
        RateUs.MoveToPostion(1, false, 0f);
    }
}
