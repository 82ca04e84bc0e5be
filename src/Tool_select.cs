/*
 * Handles the tool buttons: each of btnTool02 to btnTool07 equips its tool if its item_store flag
 * is 1, and otherwise tries to craft it. Equipping hides the roAtk child at numTool, shows the
 * child one below the button number and stores that index in numTool. Crafting checks the wood and
 * stone counts in item_store; on success it sets the flag, subtracts the cost and hides that
 * tool's ImgCraftTool entry. The cost text is shown whether crafting succeeds or not, and a
 * crafted tool is equipped only on a later press. btnTool01 needs no flag, and btnTool08 toggles
 * toolFire.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tool_select : MonoBehaviour {
    public GameObject roAtk;
    public GameObject toolFire;
    /// <summary>
    /// Static, so every instance shares it; it starts at 0, so the first switch hides child 0.
    /// </summary>
    public static int numTool;
    public Text wsfText;

    public GameObject[] ImgCraftTool;

    void Start () {
    }

    public void btnTool01(){
        wsfText.text = "use";
        // The old child is hidden before the new one is shown, so pressing the button of the tool
        // already equipped leaves it visible.
        roAtk.transform.GetChild(numTool).gameObject.active = false;
        roAtk.transform.GetChild(0).gameObject.active = true;
            numTool = 0;
    }
    public void btnTool02(){  
        if(item_store.tool02 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(1).gameObject.active = true;
            numTool = 1;
        }else{
            // Example: with wood 120 this crafts and leaves 70; with wood 40 nothing changes
            // except the cost text.
            if(item_store.wood >= 50){
            item_store.tool02 = 1;
            item_store.wood = item_store.wood - 50;
            ImgCraftTool[1].active = false;
            }        
            wsfText.text = "wood:50";
        }
    }
    public void btnTool03(){
        if(item_store.tool03 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(2).gameObject.active = true;
            numTool = 2;
        }else{
            // Both counts must meet the cost; with wood 150 and stone 40 nothing is spent.
            if(item_store.wood >= 100 && item_store.stone >= 50){
            item_store.tool03 = 1;
            item_store.wood = item_store.wood - 100;
            item_store.stone = item_store.stone - 50;
            ImgCraftTool[2].active = false;
            }        
            wsfText.text = "wood:100 stone:50";
        }
    }
    public void btnTool04(){
        if(item_store.tool04 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(3).gameObject.active = true;
            numTool = 3;
        }else{
            if(item_store.wood >= 100 && item_store.stone >= 100){
            item_store.tool04 = 1;
            item_store.wood = item_store.wood - 100;
            item_store.stone = item_store.stone - 100;
            ImgCraftTool[3].active = false;
            }        
            wsfText.text = "wood:100 stone:100";
        }
    }
    public void btnTool05(){        
        if(item_store.tool05 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(4).gameObject.active = true;
            numTool = 4;
        }else{
            if(item_store.wood >= 550 && item_store.stone >= 550){
            item_store.tool05 = 1;
            item_store.wood = item_store.wood - 550;
            item_store.stone = item_store.stone - 550;
            ImgCraftTool[4].active = false;
            }        
            wsfText.text = "wood:550 stone:550";
        }
    }
    public void btnTool06(){       
        if(item_store.tool06 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(5).gameObject.active = true;
            numTool = 5;
        }else{
            if(item_store.wood >= 2000 && item_store.stone >= 2500){
            item_store.tool06 = 1;
            item_store.wood = item_store.wood - 2000;
            item_store.stone = item_store.stone - 2500;
            ImgCraftTool[5].active = false;
            }        
            wsfText.text = "wood:2000 stone:2500";
        }
    }
    public void btnTool07(){
        if(item_store.tool07 == 1){
            roAtk.transform.GetChild(numTool).gameObject.active = false;
            roAtk.transform.GetChild(6).gameObject.active = true;
            numTool = 6;
        }else{
            if(item_store.wood >= 1000){
            item_store.tool07 = 1;
            item_store.wood = item_store.wood - 1000;
            ImgCraftTool[6].active = false;
            }        
            wsfText.text = "wood:1000";
        }
    }
    public void btnTool08(){
        // Flips toolFire on each press, apart from numTool and roAtk.
        if(toolFire.active == true){
            toolFire.active = false;
        }else{
            toolFire.active = true;
        }    
    }
}
