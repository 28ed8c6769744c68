// Stand-in for the Daikon Forge GUI controls, not on this machine: a control is a script with a visibility and
// nothing is drawn. Calling a handler's OnClick for a clicked button is DF-GUI's part, done by the example and tests.
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public bool IsVisible { get; set; } = true;
}

public class dfPanel : dfControl { }

public class dfMouseEventArgs { }
