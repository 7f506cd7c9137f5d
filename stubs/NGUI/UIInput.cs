// Stand-in for NGUI's input widgets: UIInput (text cut at maxChars and shown on its label, the default text while empty; Return submits it while selected) and UICheckbox (toggled by a click).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate void OnSubmit(string inputString);

    public UILabel label;

    public OnSubmit onSubmit;

    private bool mSelected;

    public int maxChars;

    public bool isPassword;

    public string defaultText = "";

    private string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            if (maxChars > 0 && mText.Length > maxChars)
            {
                mText = mText.Substring(0, maxChars);
            }
            if (label != null)
            {
                label.text = mText.Length == 0 ? defaultText : mText;
            }
        }
    }

    void OnSelect(bool selected)
    {
        mSelected = selected;
    }

    /// <summary>
    /// Typed characters never reach the text in this stub, unlike NGUI, where a selected UIInput
    /// takes keyboard input; only a Return press is watched here.
    /// </summary>
    void Update()
    {
        if (mSelected && Input.GetKeyUp(KeyCode.Return) && onSubmit != null)
        {
            onSubmit(mText);
        }
    }
}

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public UISprite checkSprite;

    public OnStateChange onStateChange;

    private bool mChecked;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (mChecked == value)
            {
                return;
            }
            mChecked = value;
            if (checkSprite != null)
            {
                checkSprite.gameObject.SetActive(value);
            }
            if (onStateChange != null)
            {
                onStateChange(value);
            }
        }
    }

    void OnClick()
    {
        isChecked = !isChecked;
    }
}
