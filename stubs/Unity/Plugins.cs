// Stand-ins for the engine's plug-ins: the ad services (they only print that an ad was shown) and
// EasyTween, a UI animation asset; the animation itself is the renderer's.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {

public static class Advertisement {
    public static bool isSupported = true;
    public static bool isInitialized;

    public static void Initialize(string gameId, bool testMode) {
        isInitialized = true;
        Console.WriteLine("[anúncios] serviço iniciado");
    }

    public static bool IsReady() => isInitialized;

    public static void Show() => Console.WriteLine("[anúncios] propaganda mostrada");
}
}

public class AdmobVNTIS_Interstitial {
    public static void _showInterstitialImmediately() => Console.WriteLine("[anúncios] intersticial mostrado");
}

public class EasyTween : MonoBehaviour {
    public void OpenCloseObjectAnimation() => gameObject.SetActive(!gameObject.activeSelf);
}
