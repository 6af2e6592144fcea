/*
 * Holds shared dialogue settings as static fields readable from anywhere.
 */
using UnityEngine;

public static class VNProperties {
	public static string canvas_name = "DialogueCanvas";
	public static float delay_per_character = 0.02f;
}

public class VNPropertiesWindow {

}
