/*
 * Dresses the paperboy and his bike from arrays of PaperBoyTexture entries, one array per slot,
 * each entry holding a texture in m. Start loads the current indices from PlayerPrefs and
 * SetMaterials applies them; they are saved again when the component is disabled. Change steps one
 * slot forward or back with wrap-around and retextures only that slot. ChangeSkinOfElement jumps
 * to the entry with a given id and reapplies every slot.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour
{

  public PaperBoyTexture[] helmetsObjects;
  public PaperBoyTexture[] shirtsObjects;
  public PaperBoyTexture[] jeansObjects;
  public PaperBoyTexture[] bikesObjects;
  public PaperBoyTexture[] shoesObjects;
  public PaperBoyTexture[] tireObjects;
  public GameObject paperBoyBody;
  public GameObject bikeBody;
  public GameObject bikeHandler;
  public GameObject frontTire;
  public GameObject backTire;

  /// <summary>
  /// Each index must stay within its array, because SetMaterials and the Change methods use it
  /// directly. A missing PlayerPrefs key reads as 0.
  /// </summary>
  private int currentIndexHelmet;
  private int currentIndexJean;
  private int currentIndexShirt;
  private int currentIndexBike;
  private int currentIndexShoes;
  private int currentIndexTire;

  // Use this for initialization
  void Start ()
  {
    currentIndexHelmet = PlayerPrefs.GetInt ("current_index_helmet");
    currentIndexJean = PlayerPrefs.GetInt ("current_index_jean");
    currentIndexShirt = PlayerPrefs.GetInt ("current_index_shirt");
    currentIndexBike = PlayerPrefs.GetInt ("current_index_bike");
    currentIndexShoes = PlayerPrefs.GetInt ("current_index_shoes");
    currentIndexTire = PlayerPrefs.GetInt ("current_index_tires");

    SetMaterials ();
  }

  /// <summary>
  /// The sign of n gives the direction and its size the slot: 1 helmet, 2 jeans, 3 shirt, 4 bike, 5
  /// shoes, 6 tires. A positive value steps forward and a negative one steps back. Any other value
  /// does nothing.
  /// </summary>
  public void Change (int n)
  {
    //n is the id from the bottom menu (HELMET BUTTON, SHIRT BUTTON ...)
    switch (n) {
    case 1:
      ChangeHelmet (n);
      break;
    case -1:
      ChangeHelmet (n);
      break;
    case 2:
      ChangeJeans (n);
      break;
    case -2:
      ChangeJeans (n);
      break;
    case 3:
      ChangeShirt (n);
      break;
    case -3:
      ChangeShirt (n);
      break;
    case 4:
      ChangeBike (n);
      break;
    case -4:
      ChangeBike (n);
      break;
    case 5:
      ChangeShoe (n);
      break;
    case -5:
      ChangeShoe (n);
      break;
    case 6:
      ChangeTire (n);
      break;
    case -6:
      ChangeTire (n);
      break;
    default:
      break;
    }
  }

  /// <summary>
  /// The body mesh uses fixed material slots: 5 helmet, 2 shirt, 3 jeans, 4 shoes. The bike body,
  /// the handlebar and both tires use material 1.
  /// </summary>
  public void SetMaterials ()
  {
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [5].mainTexture = helmetsObjects [currentIndexHelmet].m;
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [2].mainTexture = shirtsObjects [currentIndexShirt].m;
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [3].mainTexture = jeansObjects [currentIndexJean].m;
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [4].mainTexture = shoesObjects [currentIndexShoes].m;
    
    bikeBody.GetComponent<MeshRenderer>().renderer.materials[1].mainTexture = bikesObjects[currentIndexBike].m;
    bikeHandler.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = bikesObjects[currentIndexBike].m;
    // The tint on both bike meshes is set to white here and in ChangeBike, so no earlier tint
    // colours the bike texture.
    bikeBody.GetComponent<MeshRenderer>().renderer.materials[1].color = Color.white;
    bikeHandler.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].color = Color.white;
    
    frontTire.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = tireObjects[currentIndexTire].m;
    backTire.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = tireObjects[currentIndexTire].m;
  }

  /// <summary>
  /// Only n equal to 1 steps forward; any other value, such as -1, steps back. Example with four
  /// helmets: forward from index 3 wraps to 0, and back from index 0 wraps to 3.
  /// </summary>
  public void ChangeHelmet (int n)
  {
    if (n == 1) {
      if (currentIndexHelmet + 1 < helmetsObjects.Length) {
        currentIndexHelmet++;
      } else {
        currentIndexHelmet = 0;
      }
    } else {
      if (currentIndexHelmet - 1 >= 0) {
        currentIndexHelmet--;
      } else {
        currentIndexHelmet = helmetsObjects.Length - 1;
      }
    }
    // Only the helmet material changes, while SetMaterials rewrites every slot.
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [5].mainTexture = helmetsObjects [currentIndexHelmet].m;
  }

  /// <summary>
  /// Follows the same wrap rule as ChangeHelmet, with 2 as the forward code. With three jeans,
  /// forward from index 2 gives 0.
  /// </summary>
  public void ChangeJeans (int n)
  {
    if (n == 2) {
      if (currentIndexJean + 1 < jeansObjects.Length) {
        currentIndexJean++;
      } else {
        currentIndexJean = 0;
      }
    } else {
      if (currentIndexJean - 1 >= 0) {
        currentIndexJean--;
      } else {
        currentIndexJean = jeansObjects.Length - 1;
      }
    }
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [3].mainTexture = jeansObjects [currentIndexJean].m;
  }

  /// <summary>
  /// Steps forward only when n equals 3; any other value steps back, and back from index 0 wraps to
  /// the last shirt.
  /// </summary>
  public void ChangeShirt (int n)
  {
    if (n == 3) {
      if (currentIndexShirt + 1 < shirtsObjects.Length) {
        currentIndexShirt++;
      } else {
        currentIndexShirt = 0;
      }
    } else {
      if (currentIndexShirt - 1 >= 0) {
        currentIndexShirt--;
      } else {
        currentIndexShirt = shirtsObjects.Length - 1;
      }
    }
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [2].mainTexture = shirtsObjects [currentIndexShirt].m;
  }


  /// <summary>
  /// Steps forward only when n equals 4. The chosen texture goes on both the bike body and the
  /// handlebar, and each is tinted white.
  /// </summary>
  public void ChangeBike (int n)
  {
    if (n == 4) {
      if (currentIndexBike + 1 < bikesObjects.Length) {
        currentIndexBike++;
      } else {
        currentIndexBike = 0;
      }
    } else {
      if (currentIndexBike - 1 >= 0) {
        currentIndexBike--;
      } else {
        currentIndexBike = bikesObjects.Length - 1;
      }
    }
    bikeBody.GetComponent<MeshRenderer>().renderer.materials[1].mainTexture = bikesObjects[currentIndexBike].m;
    bikeBody.GetComponent<MeshRenderer>().renderer.materials[1].color = Color.white;
    bikeHandler.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = bikesObjects[currentIndexBike].m;
    bikeHandler.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].color = Color.white;
  }

  /// <summary>
  /// Steps forward only when n equals 5; back from index 0 lands on the last shoes entry.
  /// </summary>
  public void ChangeShoe (int n)
  {
    if (n == 5) {
      if (currentIndexShoes + 1 < shoesObjects.Length) {
        currentIndexShoes++;
      } else {
        currentIndexShoes = 0;
      }
    } else {
      if (currentIndexShoes - 1 >= 0) {
        currentIndexShoes--;
      } else {
        currentIndexShoes = shoesObjects.Length - 1;
      }
    }
    paperBoyBody.GetComponent<SkinnedMeshRenderer> ().renderer.materials [4].mainTexture = shoesObjects [currentIndexShoes].m;
  }

  /// <summary>
  /// Steps forward only when n equals 6; the front and back tires always share one texture.
  /// </summary>
  public void ChangeTire (int n)
  {
    if (n == 6) {
      if (currentIndexTire + 1 < tireObjects.Length) {
        currentIndexTire++;
      } else {
        currentIndexTire = 0;
      }
    } else {
      if (currentIndexTire - 1 >= 0) {
        currentIndexTire--;
      } else {
        currentIndexTire = tireObjects.Length - 1;
      }
    }
    frontTire.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = tireObjects[currentIndexTire].m;
    backTire.GetComponent<SkinnedMeshRenderer>().renderer.materials[1].mainTexture = tireObjects[currentIndexTire].m;
  }

  /// <summary>
  /// Puts on the entry with this id; the element is numbered as in Change (1 helmet, 2 jeans, 3
  /// shirt, 4 bike, 5 shoes, 6 tires).
  /// </summary>
  public void ChangeSkinOfElement (int element, int id)
  {
    // Each lookup takes the first entry whose id matches. The id must be present in that array,
    // because FindIndex returns -1 otherwise and SetMaterials indexes the arrays with the result.
    // An element outside 1 to 6 changes no index, but SetMaterials still reapplies every slot.
    switch (element) {
    case 1:
      currentIndexHelmet = System.Array.FindIndex (helmetsObjects, t => t.id == id);
      break;
    case 2:
      currentIndexJean = System.Array.FindIndex (jeansObjects, t => t.id == id);
      break;
    case 3:
      currentIndexShirt = System.Array.FindIndex (shirtsObjects, t => t.id == id);
      break;
    case 4:
      currentIndexBike = System.Array.FindIndex (bikesObjects, t => t.id == id);
      break;
    case 5:
      currentIndexShoes = System.Array.FindIndex (shoesObjects, t => t.id == id);
      break;
    case 6:
      currentIndexTire = System.Array.FindIndex (tireObjects, t => t.id == id);
      break;
    }
    SetMaterials ();
  }

  //on Exit from the game
  public void SaveChanges ()
  {
    // These keys match the ones read in Start, so the next Start restores these choices.
    PlayerPrefs.SetInt ("current_index_helmet", currentIndexHelmet);
    PlayerPrefs.SetInt ("current_index_jean", currentIndexJean);
    PlayerPrefs.SetInt ("current_index_shirt", currentIndexShirt);
    PlayerPrefs.SetInt ("current_index_bike", currentIndexBike);
    PlayerPrefs.SetInt ("current_index_shoes", currentIndexShoes);
    PlayerPrefs.SetInt ("current_index_tires", currentIndexTire);
  }

  public void OnDisable ()
  {
    // Saving here keeps the choices whenever the object is disabled or destroyed, not only when
    // SaveChanges is called directly.
    SaveChanges ();
  }
}
