/*
 * Handles a notification banner that fades out after a timeout. Display(true) restores alpha 0.85,
 * resets the timer and enables every UI control in the object's hierarchy. Once m_displayTimerMax
 * has passed, Update hides the text, fades the button colour at m_fadeSpeed and calls
 * Display(false) when alpha reaches zero. DontOverrideText locks the current text and timeout
 * until that fade begins.
 */
using UnityEngine;

public class NotificationObj : MonoBehaviour
{
    private bool m_dontOverrideText;
    private Color m_color = new Color(0f, 0f, 0f, 0.85f);
    private float m_displayTimer;
    public float m_displayTimerMax = 10f;
    public float m_fadeSpeed = 1f;
    public GameObject m_text;
    private bool m_show;

    /// <summary>
    /// Walks the hierarchy depth first, turning each renderer and each UITextField, UIButton,
    /// UIRadioBtn or UIScrollList control on or off.
    /// </summary>
    private void EnableGUI(GameObject a_object, bool a_enable)
    {
        if (a_object != null)
        {
            if (a_object.renderer != null)
            {
                a_object.renderer.enabled = a_enable;
            }
            if (a_object.GetComponent<UITextField>() != null)
            {
                a_object.GetComponent<UITextField>().controlIsEnabled = a_enable;
            }
            if (a_object.GetComponent<UIButton>() != null)
            {
                a_object.GetComponent<UIButton>().controlIsEnabled = a_enable;
            }
            if (a_object.GetComponent<UIRadioBtn>() != null)
            {
                a_object.GetComponent<UIRadioBtn>().controlIsEnabled = a_enable;
            }
            if (a_object.GetComponent<UIScrollList>() != null)
            {
                a_object.GetComponent<UIScrollList>().controlIsEnabled = a_enable;
            }
            bool keepGoing = true;
            for (int i = 0; (i < a_object.transform.childCount) && keepGoing; i++)
            {
                GameObject child = a_object.transform.GetChild(i).gameObject;
                // A null child stops the scan of the remaining siblings at this level.
                if (child == null)
                {
                    keepGoing = false;
                }
                else
                {
                    this.EnableGUI(child, a_enable);
                }
            }
        }
    }

    public void DontOverrideText()
    {
        this.m_dontOverrideText = true;
    }

    private void Start()
    {
        // Starts hidden; the timeout passed here is 5 seconds.
        this.Display(false, 5f);
    }

    private void Update()
    {
        if (this.m_show)
        {
            this.m_displayTimer += 1f * Time.deltaTime;
            if (this.m_displayTimer > this.m_displayTimerMax)
            {
                // With alpha 0.85 and a fade speed of 1, the fade takes about 0.85 seconds.
                this.m_color.a -= this.m_fadeSpeed * Time.deltaTime;
                if (this.m_text != null)
                {
                    this.m_text.renderer.enabled = false;
                }
                base.GetComponent<UIButton>().Color = this.m_color;
                if (this.m_color.a <= 0f)
                {
                    this.Display(false, 5f);
                }
                // Clears the lock on every faded frame, so any new text is accepted from then on.
                this.m_dontOverrideText = false;
            }
        }
    }

    public void SetText(string a_text)
    {
        if ((this.m_text != null) && !this.m_dontOverrideText)
        {
            this.m_text.GetComponent<SpriteText>().Text = a_text;
        }
    }

    public void Display(bool a_value, float a_maxTimer = 5f)
    {
        this.m_show = a_value;
        // While locked, neither the timeout nor the timer is changed, so Display(true) only
        // re-enables the controls and the fade keeps its earlier schedule.
        if (!this.m_dontOverrideText)
        {
            this.m_displayTimerMax = a_maxTimer;
        }
        if (a_value && !this.m_dontOverrideText)
        {
            this.m_displayTimer = 0f;
            this.m_color.a = 0.85f;
            base.GetComponent<UIButton>().Color = this.m_color;
            this.EnableGUI(base.gameObject, a_value);
        }
        else
        {
            this.EnableGUI(base.gameObject, a_value);
        }
    }
}
