// Stand-in for the image effects of Unity's standard assets: nothing is drawn; the scripts switch
// their enabled state.
using UnityEngine;

public class BlurEffect : MonoBehaviour { }
public class ColorCorrectionCurves : MonoBehaviour { }
public class Fisheye : MonoBehaviour { }
