/*
 * Holds wood, stone and food counts and tool flags as statics that other scripts read and change.
 * Start loads the three counts from PlayerPrefs, and the labels are refreshed every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class item_store : MonoBehaviour {
    public Text txtWood;
    public Text txtStone;
    public Text txtFood;
    public static int wood = 0;
    public static int stone;
    public static int food;

    /// <summary>
    /// A value of 1 marks the tool as owned; these are not loaded here, so they start at 0.
    /// </summary>
    public static int tool02;
    public static int tool03;
    public static int tool04;
    public static int tool05;
    public static int tool06;
    public static int tool07;

    void Start(){
        // A missing key gives 0.
        wood = PlayerPrefs.GetInt("wood");
        stone = PlayerPrefs.GetInt("stone");
        food = PlayerPrefs.GetInt("food");
        txtWood.text = "" + wood;
        txtStone.text = "" + stone;
        txtFood.text = "" + food;
    }
    void FixedUpdate () {
        txtWood.text = "" + wood;
        txtStone.text = "" + stone;
        txtFood.text = "" + food;
    }
}
