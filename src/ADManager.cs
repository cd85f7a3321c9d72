/*
 * Keeps one persistent ad bridge that other scripts reach through the static _instance and that
 * forwards banner, interstitial, video, toast and menu requests to static methods of the Java
 * class named in calssl. Start reads ggtype from the Android activity and derives the interstitial
 * cooldown from it. ggtype 0 or a saved pay_noad of 1 blocks banners and interstitials and turns
 * each video request into an immediate reward. Update counts the cooldown down and re-requests the
 * banner on a timer. The public onVideo methods route results either to a stored Action or to an
 * ADCallback with its index.
 */
using UnityEngine;
using System;

public class ADManager : MonoBehaviour {

    /// <summary>
    /// Set by the first ADManager to wake; the other scripts call through it without a null check.
    /// </summary>
    public static ADManager _instance;

    [HideInInspector]
    public string calssl = "com.game.common.UnityMainActivity";
    /// <summary>
    /// Reward handler from showVideo(Action). While non-null it wins over adcallback in
    /// onVideoComplete and enables onVideoFailed's every-third-failure grant; showVideo(ADCallback,
    /// int) clears it.
    /// </summary>
    public Action action;
    /// <summary>
    /// 0 turns ads off; 1, 2 and 3 give interstitial cooldowns of 60, 20 and 1 seconds in Start.
    /// </summary>
    public int ggtype;
    /// <summary>
    /// Enable count that InertEnable must exceed before it requests interstitials.
    /// </summary>
    public int startAdtime;
    /// <summary>
    /// Seconds left before another interstitial may show; positive means still waiting.
    /// </summary>
    float insertTimeCount = 0;
    /// <summary>
    /// Copied into insertTimeCount after each interstitial; stays 0 for any ggtype other than 1, 2
    /// or 3, which means no wait.
    /// </summary>
    int insertTimeLimit;
    public bool isGuoNei;
    public bool isJiFei;
    public bool hasMore;

    public GameObject morebt;
    GameObject logoimg;

    //控制banner内存刷新
    public float bannertimejg = 60;
    float bjgcount;

    ADCallback adcallback;
    int ADIndex;

    /// <summary>
    /// Consecutive video failures, reset only by onVideoComplete.
    /// </summary>
    int lianxfailedtime = 0;

    void Awake () {
       
        // A later ADManager destroys only its own component, not its GameObject, and the first
        // keeps _instance.
        if (_instance != null)
        {
            Destroy(this);
            return;
        }
        else
        {
            _instance = this;

        }
        print("===awake==");
        DontDestroyOnLoad(this.gameObject);
        // transform.Find returns null for a missing child, so this throws unless the Canvas/Image
        // path exists.
        logoimg = transform.Find("Canvas").Find("Image").gameObject;

    
    }

    void Start()
    {
       
        ggtype = getGGType();

        // Example: ggtype 2 gives 20, so an interstitial shown at 0 s blocks further ones until
        // Update has counted 20 s off.
        if (ggtype == 1)
        {
            insertTimeLimit = 60;
        }
        else if (ggtype == 2)
        {
            insertTimeLimit = 20;
        }
        else if (ggtype == 3)
        {
            insertTimeLimit = 1;
        }

        showBanner();
        if (hasMore)
        {
            // morebt is set in the Inspector, with hasMore.
            morebt.SetActive(true);
        }
        else if (morebt)
        {
            morebt.SetActive(false);
        }

        if (isGuoNei)
        {
            logoimg.SetActive(true);
            Invoke("logo", 3f);
        }
    }
    private void logo()
    {
        logoimg.SetActive(false);
    }


    void Update()
    {
        if (insertTimeCount > 0)
        {
            insertTimeCount -= Time.deltaTime;
        }
        bjgcount += Time.deltaTime;
        // With bannertimejg 60 a banner is re-requested about every minute; if another script
        // lowers bannertimejg below the time already counted, the next frame fires at once.
        if (bjgcount >= bannertimejg)
        {
            bjgcount = 0;
            showBanner();
        }
    }

    public void showInsert()
    {
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            print("==haspaynoad==");
            return;
        }


        if (ggtype == 0)
        {
            return;
        }
        else if (insertTimeCount > 0)
        {
            print("==插屏间隔未到==" + insertTimeCount);
            return;
        }
        else
        {
            // The cooldown starts before the Java call, so it runs even if that call shows
            // nothing.
            insertTimeCount = insertTimeLimit;
        }
        print("==showInsert==");
        AndroidJavaClass jc = new AndroidJavaClass(calssl);


        jc.CallStatic("showInsert");

    }

    public void showBanner()
    {
        if (ggtype == 0)
        {
            print("==ggtype=0=");
            return;
        }
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            print("==haspaynoad==");
            return;
        }
        print("==showBanner==");
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
       
            jc.CallStatic("showBanner");
        
    }

    public void showVideo(ADCallback adc, int index)
    {
        // Cleared so onVideoComplete routes to adcallback, not to an Action left from an earlier
        // request.
        action = null;
        print("==showVideo==");
        ADIndex = index;
        adcallback = adc;
        // Callback and index are stored first, so the immediate reward below still reaches them.
        if (ggtype == 0)
        {
            print("==ggtype=0=");
            onVideoComplete();
            return;
        }
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            print("==haspaynoad==");
            onVideoComplete();
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("showVideo");
    }
    public void tipfaid()
    {
      
        // Shows the level menu's tip for one second; Levelsslection.Instance must be set or this
        // throws.
        Levelsslection.Instance.videotip.SetActive(true);
        Invoke("tipfaidCLOSE",1f);
    }
    public void tipfaidCLOSE()
    {
        Levelsslection.Instance.videotip.SetActive(false);
    }


    public void yizc()
    {
        print("==yszc==");
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("yszc");
    }


    public void more()
    {
        print("==more==");
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("more");
    }



    /// <summary>
    /// Leaves adcallback as it was; action simply takes priority in onVideoComplete.
    /// </summary>
    public void showVideo(Action action1)
    {
        action = action1;
        if (ggtype == 0)
        {
            onVideoComplete();
            return;
        }
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            print("==haspaynoad==");
            onVideoComplete();
            return;
        }
        print("==showVideo==");
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic("showVideo");
    }

    public void exitGame()
    {
        // Passes showInsert's checks, so the interstitial may be skipped while the exit call still
        // runs.
        showInsert();
        AndroidJavaClass jc = new AndroidJavaClass(calssl);

        jc.CallStatic("exitGame");
    }

    public  int getGGType()
    {


        int ggty = 0;

        using (AndroidJavaClass jj = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jj.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                ggty = jo.Call<int>("getGGtype");

            }
        }
    
        print(isGuoNei + "isguonei");
        // Outside isGuoNei the Android value is replaced by 3, a 1-second cooldown; the Java call
        // still runs first.
        if(isGuoNei==false)
        {
            ggty = 3;
        }
        
        print("==ggtype==" + ggty);
        return ggty;
    }



    public void androidToast(string str)
    {
        AndroidJavaClass jc = new AndroidJavaClass(calssl);

        jc.CallStatic("androidToast", str);
    }


    public void onVideoComplete()
    {
        lianxfailedtime = 0;
        print("==onVideoComplete==");
        if (action != null)
		{
			action();
		}
		else if(adcallback != null)
		{
			adcallback.onVideoComplete(ADIndex);
			
		}
		// Runs on every completion, including the immediate ones from showVideo, so it calls into
		// Java even when ggtype is 0.
		androidToast("成功获得奖励");
    }

    public void onVideoFailed()
    {
        lianxfailedtime++;
        // Example: with an Action set, failures 1 and 2 go to adcallback and the tip, failure 3
        // runs the Action instead, and so does 6.
        if(lianxfailedtime % 3 == 0 && action != null)
        {
            action();
            return;
        }
        print("==onVideoFailed==");
        if(adcallback != null)
		{
			adcallback.onVideoFailed(ADIndex);
		}
        tipfaid();
       
    }
	
	public void onVideoClose()
    {
        print("==onVideoClose==");
		if(adcallback != null)
		{
			adcallback.onVideoClose(ADIndex);
		}
		androidToast("未观看完整视频无法获得奖励");
    }

    public void onVideoShow()
    {
        print("==onVideoShow==");
        if (adcallback != null)
        {
            adcallback.onVideoShow(ADIndex);
        }
    }
}
