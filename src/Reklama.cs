/*
 * Chooses one ad network at random, weighted by the admob, tapfortap, chartboost and bezReklamy
 * values, then prepares, shows and hides it. InitReklamy picks jakaReklama and prepares the chosen
 * network, and ZobrazReklamu and SchovejReklamu then act on that choice. AdMob is driven through
 * the AdMob_moje component on the object tagged jmenoTaguAdmobu. With admobAditivne it is also
 * shown and hidden beside whichever network was picked. Static flags are shared by all instances,
 * so AdMob and TapForTap are initialized at most once while the application runs.
 */
using UnityEngine;
using ChartboostSDK;

public class Reklama : MonoBehaviour {

    public enum JakaReklama
    {
        BezReklamy,
        AdMob,
        TapForTap,
        Chartboost
    }

    /// <summary>
    /// ZobrazReklamu and SchovejReklamu use this network; VyberReklamuNahodne overwrites it while
    /// random choice is on.
    /// </summary>
    public JakaReklama jakaReklama;

    public bool vyberReklamuNahodne = true;

    /// <summary>
    /// These are relative weights for the random pick: with 10, 10 and 10 and bezReklamy at 0, each
    /// network has a one-in-three chance.
    /// </summary>
    public int admob = 10;
    public int tapfortap = 10;
    public int chartboost = 10;

    /// <summary>
    /// Static, so the AdMob banner is created only once across instances; OnApplicationQuit also
    /// reads it to know whether there is a banner to destroy.
    /// </summary>
    public static bool initAdMob=false;
    string jmenoTaguAdmobu = "System";

    public bool admobAditivne;

    public bool tapForTapAdView;

    public bool tapForInterstitial;

    string tapForTapAPIkey = "YOUR_TAPFORTAP_API_KEY";

    public int bezReklamy;

    public enum Pozice
    {
        Nahore,
        NahoreVlevo,
        Dole
    };

    public Pozice pozice;

    public static bool initTapForTap;

    /// <summary>
    /// Set after the first Chartboost interstitial when chartboostJednou is on, after which it
    /// blocks further caching and showing.
    /// </summary>
    public static bool chartboostJednouZobrazen;
    public bool chartboostJednou;

    /// <summary>
    /// Counts draws so that repeated re-rolls stop after 100.
    /// </summary>
    int pocetPokusuVyberu;

    public void InitReklamy()
    {
        if(admobAditivne==true)
        {
            // With additive AdMob an AdMob draw is re-rolled, so when every other weight is zero
            // no draw can succeed and random choice is switched off.
            if(bezReklamy+tapfortap+chartboost==0)
            {
                 vyberReklamuNahodne = false;
            }
        }

        pocetPokusuVyberu = 0;
        VyberReklamuNahodne();

        if (jakaReklama == JakaReklama.AdMob)
        {
            InitAdMobu();
        }

        if (jakaReklama == JakaReklama.TapForTap)
        {
            if (initTapForTap == false)
            {
                initTapForTap = true;

                TapForTap.initialize(tapForTapAPIkey);

                if (tapForInterstitial == true)
                {
                    TapForTap.PrepareInterstitial();
                }

                print("Tap for Tap init");
            }
        }

        if (jakaReklama == JakaReklama.Chartboost)
        {
            if (chartboostJednouZobrazen == false)
            {
                Chartboost.cacheInterstitial(CBLocation.Default);
            }
        }

        if (admobAditivne == true)
        {
            InitAdMobu();
        }
    }

    void InitAdMobu()
    {
        if (initAdMob == false)
        {
            initAdMob = true;
            GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().VytvorReklamu();
            print("Admob init");
        }
    }
    

    void VyberReklamuNahodne()
    {
        if (vyberReklamuNahodne == true)
        {
            // Random.Range with ints excludes the upper bound, so draws run from 0 to total weight
            // minus one and fall into consecutive bands: with 10, 10, 10 and 0 these are 0-9
            // AdMob, 10-19 TapForTap and 20-29 Chartboost.
            int vybranaReklama = Random.Range(0, admob + tapfortap + chartboost + bezReklamy);


            pocetPokusuVyberu++;

            // After more than 100 draws the flag goes off, so the next recursive call returns at
            // once and jakaReklama keeps its current value.
            if (pocetPokusuVyberu > 100)
            {
                vyberReklamuNahodne = false;
            }


            if (vybranaReklama >= 0 && vybranaReklama < admob )
            {
                if (admobAditivne == false)
                {
                    jakaReklama = JakaReklama.AdMob;
                    print("Vybrano: AdMob");
                }
                else
                {
                    // AdMob already runs additively, so its band is drawn again through recursion.
                    VyberReklamuNahodne();
                }
            }

            if (vybranaReklama >= admob && vybranaReklama < admob+tapfortap )
            {
                jakaReklama = JakaReklama.TapForTap;
                print("Vybrano: Tap for Tap");
            }
            
            if (vybranaReklama >= admob + tapfortap && vybranaReklama < admob + tapfortap + chartboost)
            {
                jakaReklama = JakaReklama.Chartboost;
                print("Vybrano: Chartboost");
            }

            if (vybranaReklama >= admob + tapfortap + chartboost && vybranaReklama < admob + tapfortap + chartboost + bezReklamy)
            {
                jakaReklama = JakaReklama.BezReklamy;
                print("Vybrano: Bez reklamy");
            }
        }
    }

    public void ZobrazReklamu()
    {
        if (jakaReklama == JakaReklama.AdMob)
        {
            GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().ZobrazReklamu();
        }

        if (jakaReklama == JakaReklama.TapForTap)
        {
            if (tapForTapAdView == true)
            {
                // Each Pozice maps to a TapForTap alignment: bottom centre, top centre or top
                // left.
                if (pozice == Pozice.Dole)
                {
                    TapForTap.CreateAdView(TapForTapVerticalAlignment.AlignBottom,
                                 TapForTapHorizontalAlignment.AlignCenter);
                }

                if (pozice == Pozice.Nahore)
                {
                    TapForTap.CreateAdView(TapForTapVerticalAlignment.AlignTop,
                              TapForTapHorizontalAlignment.AlignCenter);
                }

                if (pozice == Pozice.NahoreVlevo)
                {
                    TapForTap.CreateAdView(TapForTapVerticalAlignment.AlignTop,
                              TapForTapHorizontalAlignment.AlignLeft);
                }
            }

            if(tapForInterstitial==true)
            {
                TapForTap.ShowInterstitial();
            }
        }

        if (jakaReklama == JakaReklama.Chartboost)
        {
            if (chartboostJednouZobrazen == false)
            {
                Chartboost.showInterstitial(CBLocation.Default);
            }

            // Setting the static flag after showing keeps Chartboost from appearing again while
            // the application runs.
            if (chartboostJednou == true)
            {
                chartboostJednouZobrazen = true;
            }
        }

        if (admobAditivne == true)
        {
           GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().ZobrazReklamu();
        }
    }

    /// <summary>
    /// Acts only on the AdMob banner and the TapForTap ad view; interstitials are not touched here.
    /// </summary>
    public void SchovejReklamu()
    {
        if (jakaReklama == JakaReklama.AdMob)
        {
            GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().SchovejReklamu();
        }

        if (jakaReklama == JakaReklama.TapForTap)
        {
            if (tapForTapAdView == true)
            {
                TapForTap.RemoveAdView();
            }
        }

        if (admobAditivne == true)
        {
            GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().SchovejReklamu();
        }
    }

    void OnApplicationQuit()
    {
        // The AdMob banner is destroyed only when InitAdMobu actually created it.
        if(initAdMob==true)
        {
            GameObject.FindWithTag(jmenoTaguAdmobu).GetComponent<AdMob_moje>().ZnicReklamu();
        }
    }
}
