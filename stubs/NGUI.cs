// Stand-in for NGUI, the asset-store UI package: only the widget members the game's scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }
public class UIButton : MonoBehaviour { public Color defaultColor; }
