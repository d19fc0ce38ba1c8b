/*
 * Converts a button's pixel size, drawn for a pageres-wide layout, into static divisors of
 * Screen.width for its width (ydashval) and its height (zval).
 */
using UnityEngine;

internal class Guitexscale : MonoBehaviour {

    static float xval;
    static float xdashval;
    public static float ydashval;
    public static float zval;

    static void xfun(float buttonwidth, float buttonheight) {
        xval = buttonwidth / buttonheight;
    }

    static void xdashfun(float buttonwidth, float pageres, float minscreen) {
        xdashval = buttonwidth * minscreen / pageres;
    }

    static void ydashfun(float minscreen, float xdashval) {
        ydashval = minscreen / xdashval;
    }

    static void zfun() {
        zval = xval * ydashval;
    }

    /// <summary>
    /// The steps must run in this order, since ydashfun reads xdashval and zfun reads xval.
    /// Example: 200x100 with 1280 and 720 gives ydashval 6.4 and zval 12.8, so a 1920-wide screen
    /// gets 300x150; minscreen cancels out.
    /// </summary>
    public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen) {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
	}
}
