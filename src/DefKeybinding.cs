/*
 * Describes one key binding: the action it triggers, its label, the situations where it applies,
 * and whether it is active and needs Shift.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyBindingClass{
/// <summary>
/// default_key and current_key start equal, so current_key can be rebound while default_key keeps
/// the value to restore; string.Empty+ turns null arguments into empty strings.
/// </summary>
public KeyBindingClass(string thekey, string effect, string shown_purpose, bool as_active, params string[] stringlist)
{
is_active=as_active;
effect_name=effect;
default_key=string.Empty+thekey;
current_key=string.Empty+thekey;
display_purpose=string.Empty+shown_purpose;
allowed_situations = new List<string>();
foreach (string s in stringlist) {allowed_situations.Add(s);}
includes_shift=false;
}
public KeyBindingClass(string thekey, string effect, string shown_purpose, bool as_active, bool with_SHIFT, params string[] stringlist)
{
is_active=as_active;
effect_name=effect;
default_key=string.Empty+thekey;
current_key=string.Empty+thekey;
display_purpose=string.Empty+shown_purpose;
allowed_situations = new List<string>();
foreach (string s in stringlist) {allowed_situations.Add(s);}
includes_shift=with_SHIFT;
}

public string effect_name;
public string default_key;
public string current_key;
public string display_purpose;
public List<string> allowed_situations;
public bool is_active;
public bool includes_shift;
}
