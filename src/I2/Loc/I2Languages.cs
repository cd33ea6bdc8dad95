using UnityEngine;
using System;


namespace I2.Loc
{
    public enum eSpreadsheetUpdateMode { None, Replace, Merge, AddNewTerms }
    public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, Object }
    public struct TranslationRequest
    {
        public string Term;
        public string Text;
        public string LanguageCode;
        public string[] TargetLanguagesCode;
        public string[] Results;
    }

    /// <summary>
    /// Values combine bitwise; 255 sets every bit, so it matches any auto-translated flag.
    /// </summary>
    [Flags]
    public enum TranslationFlag : byte
    {
        AutoTranslated_Normal   = 1,    // the translation was done using the normal google translation service
        AutoTranslated_Touch    = 2,    // the translation was done using the advanced gooogle translation
        AutoTranslated_All      = 255,
    }
}
