/*
 * Holds two mutable static integers, both starting at 10.
 */
using UnityEngine;

public class Constrains
{
    public static int FUNTION_HP_OPP = 10;

    public static int FUNTION_INIT_HP = 10;
}
