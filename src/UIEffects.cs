/*
 * An empty attribute used as a marker on UI effect components; it carries no data and sets no
 * usage limits.
 */
using UnityEngine;
using System;

public class UIEffects : System.Attribute
{
}
