using UnityEngine;

// Callers size a texture as Screen.width / widthdivisor by Screen.width / heightdivisor, so it keeps its
// proportions and scales with the screen's width against the page it was made for.
public class Guitexscale {

	public static float widthdivisor;
	public static float heightdivisor;

	public static void buttoncalculations(float width, float height, float pagewidth, float pageheight){
		widthdivisor = pagewidth / width;
		heightdivisor = pagewidth / height;
	}
}
