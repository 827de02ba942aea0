/*
 * Stores one tile hazard: a message, a resistance name, HP and SP losses as a flat amount and per
 * mille, and whether SP regeneration is blocked.
 */
using UnityEngine;

public class TiledangerClass {
	
//DANGER
public int hploss_absolute;
public int hploss_permill;
public string narrative;
public string applicable_resistance;
public int sploss_absolute;
public int sploss_permill;
public bool spregen_forbidden;

/// <summary>
/// Arguments come in this order: text, resistance, HP absolute, HP per mille, SP absolute, SP per
/// mille, then the regeneration flag.
/// </summary>
public TiledangerClass(string text, string resistance, int hpminus_abs, int hpminus_perthousand_hpmax, int spminus_abs, int spminus_perthousand_hpmax, bool spregen_prevent) {
hploss_absolute = hpminus_abs;
hploss_permill = hpminus_perthousand_hpmax;
narrative = text;
applicable_resistance = resistance;
sploss_absolute = spminus_abs;
sploss_permill = spminus_perthousand_hpmax;
spregen_forbidden = spregen_prevent;
}
}
