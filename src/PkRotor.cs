/*
 * Adds nothing to PkButton and behaves just like the base button.
 */
using UnityEngine;

public class PkRotor : PkButton
{
}
