// Plain stand-in for Unity's UI text: holds the string a script writes; nothing is drawn.
namespace UnityEngine.UI;

public class Text : Component { public string text = ""; }
