// Stand-in for the NGUI widgets that src/ uses: a label's text, a button's enabled state and the
// UI root. The host sends NGUI's OnClick to the object that is clicked.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}

public class UIRoot : MonoBehaviour {
}
