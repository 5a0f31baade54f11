using UnityEngine;

/// <summary>
/// Hides the coin group on enable with a chance of probability percent.
/// </summary>
public class CoinsShowHide : MonoBehaviour
{
    public int probability = 40;
    //when the move waypoints script is activated, it's put in a random position
    //so this position has 40% probability to be behind a garbage so the user does not collect the coins
    void OnEnable(){
        // Random.Range with ints excludes 100, so probability 40 hides 40 of 100 outcomes; 0 never
        // hides and 100 always hides.
        if(Random.Range(0, 100) < probability){
            gameObject.SetActive(false);
        }
    }

    public void Regenerate(){
        // Only logs whether each child is active; it re-enables nothing.
        foreach(CollectCoins cc in gameObject.GetComponentsInChildren<CollectCoins>()){
            Debug.Log(cc.gameObject.activeSelf.ToString());
        }
    }

}
