/*
 * Supported languages, numbered 0, 1 and 2 in order.
 */
using UnityEngine;

public enum LanguageType 
{ 
    Chinese = 0,
    English,
    Japanese

}
