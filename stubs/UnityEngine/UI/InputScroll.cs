// Engine stand-in (not Unity's code): InputField (typing comes from the host's console), ScrollRect
// (drags move the content), and the phone's on-screen keyboard.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class EndEditEvent : UnityEvent<string> { }

        [SerializeField] string m_Text = "";
        [SerializeField] Text m_TextComponent;
        [SerializeField] Graphic m_Placeholder;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public void SetTextWithoutNotify(string input) { SetText(input, false); }

        void SetText(string value, bool sendCallback)
        {
            value = value ?? "";
            // Only the character limit is applied. Unity's setter also runs each character through
            // onValidateInput or characterValidation, which this stub stores and never uses.
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (m_Text == value) return;
            m_Text = value;
            if (m_TextComponent != null) m_TextComponent.text = contentType == ContentType.Password ? new string('*', value.Length) : value;
            if (sendCallback) m_OnValueChanged.Invoke(value);
        }

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public InputType inputType { get; set; }
        public LineType lineType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public bool readOnly { get; set; }
        public bool shouldHideMobileInput { get; set; }
        public int caretPosition { get; set; }
        public bool isFocused { get; private set; }
        public bool multiLine { get { return lineType != LineType.SingleLine; } }
        public TouchScreenKeyboard touchScreenKeyboard { get; private set; }
        public OnValidateInput onValidateInput { get; set; }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public SubmitEvent onSubmit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public OnChangeEvent onValueChange { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public void ActivateInputField()
        {
            isFocused = true;
            touchScreenKeyboard = TouchScreenKeyboard.Open(m_Text);
        }

        public void DeactivateInputField()
        {
            if (!isFocused) return;
            isFocused = false;
            if (touchScreenKeyboard != null) touchScreenKeyboard.status = TouchScreenKeyboard.Status.Done;
            m_OnEndEdit.Invoke(m_Text);
        }

        public void ForceLabelUpdate() { }
        public void MoveTextEnd(bool shift) { caretPosition = m_Text.Length; }

        /// <summary>Host: what the user types, ending the edit as the keyboard's Done does.</summary>
        public void HostType(string value)
        {
            ActivateInputField();
            text = value;
            DeactivateInputField();
        }

        public virtual void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { DeactivateInputField(); }
    }

    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }

        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_DragStartContent, m_DragStartPointer;

        public RectTransform content
        {
            get
            {
                // A placeholder scroll view holds a blank content, as every scroll view in a prefab does.
                if (m_Content == null && gameObject.IsPlaceholder) m_Content = (RectTransform)transform.Find("Content");
                return m_Content;
            }
            set { m_Content = value; }
        }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public float elasticity { get; set; } = 0.1f;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        Vector2 Range()
        {
            var view = viewRect.rect.size;
            var c = m_Content != null ? m_Content.rect.size : Vector2.zero;
            return new Vector2(Math.Max(0, c.x - view.x), Math.Max(0, c.y - view.y));
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
        }

        public float horizontalNormalizedPosition
        {
            get { var r = Range().x; return r <= 0 || m_Content == null ? 0 : Mathf.Clamp01(-m_Content.anchoredPosition.x / r); }
            set { if (m_Content == null) return; var p = m_Content.anchoredPosition; p.x = -value * Range().x; SetContentAnchoredPosition(p); }
        }

        public float verticalNormalizedPosition
        {
            get { var r = Range().y; return r <= 0 || m_Content == null ? 1 : Mathf.Clamp01(1 - m_Content.anchoredPosition.y / r); }
            set { if (m_Content == null) return; var p = m_Content.anchoredPosition; p.y = (1 - value) * Range().y; SetContentAnchoredPosition(p); }
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!horizontal) position.x = m_Content.anchoredPosition.x;
            if (!vertical) position.y = m_Content.anchoredPosition.y;
            if (position == m_Content.anchoredPosition) return;
            m_Content.anchoredPosition = position;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void StopMovement() { velocity = Vector2.zero; }
        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (m_Content == null) return;
            m_DragStartContent = m_Content.anchoredPosition;
            m_DragStartPointer = eventData.position;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (m_Content == null) return;
            // The screen-space pointer offset is added straight to anchoredPosition. Unity first
            // converts pointer positions into the view's local space and also applies
            // movementType, elasticity and inertia, none of which act here.
            SetContentAnchoredPosition(m_DragStartContent + (eventData.position - m_DragStartPointer));
        }

        public virtual void OnEndDrag(PointerEventData eventData) { }
        /// <summary>
        /// Empty here, so wheel scrolling never moves the content; Unity shifts it by the scroll
        /// delta times scrollSensitivity.
        /// </summary>
        public virtual void OnScroll(PointerEventData data) { }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public class OptionData { public string text; public Sprite image; public OptionData() { } public OptionData(string text) { this.text = text; } }
        int m_Value;
        public System.Collections.Generic.List<OptionData> options { get; set; } = new System.Collections.Generic.List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        /// <summary>
        /// Unity clamps the value to the option range and refreshes the shown label. Here any int
        /// is stored as given, and only a change fires onValueChanged.
        /// </summary>
        public int value { get { return m_Value; } set { if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); } }
        public void ClearOptions() { options.Clear(); }
        public void AddOptions(System.Collections.Generic.List<string> o) { foreach (var s in o) options.Add(new OptionData(s)); }
    }
}

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done, Canceled, LostFocus }

        /// <summary>
        /// Fixed true here, where Unity's answer depends on the platform.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static bool hideInput { get; set; }
        public static bool visible { get; private set; }
        public static Rect area { get { return new Rect(0, 0, 0, 0); } }
        public string text { get; set; }
        public bool active { get; set; } = true;
        public Status status { get; set; } = Status.Visible;

        public static TouchScreenKeyboard Open(string text) { visible = true; return new TouchScreenKeyboard { text = text }; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text); }
        /// <summary>
        /// The keyboard type, autocorrection, multiline and secure arguments are ignored.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text); }
    }
}
