/*
 * Holds a light's integer x/y position and intensity, set by the constructor.
 */
using UnityEngine;
public class LightsourceClass {
public LightsourceClass(int theposx, int theposy, int theintensity) {posx=theposx;posy=theposy;intensity=theintensity;}

public int posx;
public int posy;
public int intensity;
}
