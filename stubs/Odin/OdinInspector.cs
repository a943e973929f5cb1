// Stand-in for Odin Inspector's attributes and SerializedScriptableObject (not the plug-in; the attributes only affect the editor).
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All)]
    public class LabelTextAttribute : Attribute
    {
        public string Text;

        public LabelTextAttribute(string text)
        {
            Text = text;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SearchableAttribute : Attribute
    {
    }

    public enum DictionaryDisplayOptions
    {
        OneLine
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DictionaryDrawerSettingsAttribute : Attribute
    {
        public DictionaryDisplayOptions DisplayMode;
    }

    /// <summary>
    /// A ScriptableObject whose dictionaries Odin serializes.
    /// </summary>
    public abstract class SerializedScriptableObject : ScriptableObject
    {
    }
}
