// Stand-in for Unity's UI (UnityEngine.UI): texts, fields and buttons as the scripts and the host use them.
using System;

namespace UnityEngine.UI {

public class Text : MonoBehaviour {
    public string text = "";
}

public class InputField : MonoBehaviour {
    public string text = "";
    public Action onValueChanged;

    public void Digitar(string texto) {
        text = texto;
        onValueChanged?.Invoke();
    }
}

public class Button : MonoBehaviour {
    public bool interactable = true;
    public Action onClick;

    public void Clicar() {
        if (interactable) onClick();
    }
}
}
