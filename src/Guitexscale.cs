using UnityEngine;

// Callers size a texture as Screen.width / ydashval by Screen.width / zval, so it keeps its proportions
// and scales with the screen's width against the page it was made for.
public class Guitexscale {

	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float width, float height, float pagewidth, float pageheight){
		ydashval = pagewidth / width;
		zval = pagewidth / height;
	}
}
