/*
 * Unity component exposing a label, a number and a flag, with no logic.
 */
using UnityEngine;

public class A_testNumber : MonoBehaviour {

    public UILabel lblTestNumber;
    public double value;
    public bool isUpdate;
}
