// Stand-in for the EasyTouch plug-in as src/ uses it: the touch-start and button-up events and the
// joystick's manual input. The host raises the events for the user's touch and release commands.
using UnityEngine;

public class Gesture {
	public GameObject pickObject;
}

public class EasyTouch : MonoBehaviour {
	public delegate void TouchStartHandler(Gesture gesture);
	public static event TouchStartHandler On_TouchStart;

	public static void TouchStart(GameObject picked) {
		if (On_TouchStart != null) On_TouchStart(new Gesture { pickObject = picked });
	}
	internal static void Clear() { On_TouchStart = null; }
}

public class EasyButton : MonoBehaviour {
	public delegate void ButtonUpHandler(string buttonName);
	public static event ButtonUpHandler On_ButtonUp;

	public static void ButtonUp(string buttonName) {
		if (On_ButtonUp != null) On_ButtonUp(buttonName);
	}
	internal static void Clear() { On_ButtonUp = null; }
}

public class EasyJoystick : MonoBehaviour {
	public bool visible = true;
	public Vector2 joystickAxis;

	public void On_Manual(Vector2 movement) { joystickAxis = movement; }
}
