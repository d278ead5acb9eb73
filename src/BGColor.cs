/*
 * Exposes a public array of background color templates on a Singleton-derived class.
 */
using UnityEngine;

public class BGColor : Singleton<BGColor>
{
    public BgColorTemplate[] colorTemplates;
}
