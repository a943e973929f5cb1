// Stand-in for Unity's UI Selectable, Button, Toggle, ToggleGroup and Slider (not the engine): Press() is a player's click.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>
        /// What a player's click does: the object becomes the selected one, then the control acts.
        /// </summary>
        public void Press()
        {
            if (!interactable || !isActiveAndEnabled)
            {
                return;
            }
            var eventSystem = EventSystem.current;
            if (eventSystem != null)
            {
                eventSystem.SetSelectedGameObject(gameObject);
            }
            Click();
        }

        protected virtual void Click()
        {
        }
    }

    public class Button : Selectable
    {
        [NonSerialized] public UnityEvent onClick = new UnityEvent();

        protected override void Click()
        {
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        [NonSerialized] public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>
        /// A new value raises onValueChanged. In an active group, turning on turns the others off,
        /// and the last one on stays on unless the group allows switch off.
        /// </summary>
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled)
                {
                    if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                    {
                        m_IsOn = true;
                        m_Group.NotifyToggleOn(this);
                    }
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group = value;
                if (value != null && m_IsOn && isActiveAndEnabled)
                {
                    value.NotifyToggleOn(this);
                }
            }
        }

        protected override void Click()
        {
            isOn = !isOn;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;

        private Toggle[] Toggles()
        {
            return Array.FindAll(FindObjectsOfType<Toggle>(), t => t.group == this && t.enabled);
        }

        public bool AnyTogglesOn()
        {
            return Array.Exists(Toggles(), t => t.isOn);
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var other in Toggles())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
