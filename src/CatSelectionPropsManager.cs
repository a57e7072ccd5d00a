/*
 * Restores the player's saved decor choices when the scene starts, switching on one child under
 * each category parent. Each parent's children are the item variants in order, and a saved integer
 * picks which one to show.
 */
using UnityEngine;

/*
 ====================
 
	Other Items
	
	Vasses -> Vasses Parent
		> Vase 1
		> Vase 2
		> Vase 3
		
	Painting -> Painting Parent
		> Painting 1
		> Painting 2
		> Painting 3
		
	Tvs -> Tvs Parent
		> Tv 1
		> Tv 2
		> Tv 3
		
	Shelfs -> Shelf Parent
		> Shelf 1
		> Shelf 2
		> Shelf 3	
		
 ==========================
*/

public class CatSelectionPropsManager : MonoBehaviour
{
	/// <summary>
	/// Category parents whose direct children are the selectable variants, in saved-number order.
	/// </summary>
	public Transform Vasses;
	public Transform Painting;
	public Transform Tvs;
	public Transform Shelfs;
	public Transform Curtains;
	public Transform Chairs;
	public Transform WallLamp;
	
	void Start ()
	{
		// Saved numbers are 1-based, so a stored 2 shows child index 1, the second variant. A
		// missing key leaves that category as the scene set it. Other children are never switched
		// off here. The value must lie between 1 and the child count, or GetChild fails.
		if (PlayerPrefs.HasKey ("CurrentActiveVases"))					Vasses.GetChild (PlayerPrefs.GetInt ("CurrentActiveVases") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActivePainting"))				Painting.GetChild (PlayerPrefs.GetInt ("CurrentActivePainting") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActiveTv"))						Tvs.GetChild (PlayerPrefs.GetInt ("CurrentActiveTv") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActiveShelf"))					Shelfs.GetChild (PlayerPrefs.GetInt ("CurrentActiveShelf") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActiveCurtain"))				Curtains.GetChild (PlayerPrefs.GetInt ("CurrentActiveCurtain") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActiveChair"))					Chairs.GetChild (PlayerPrefs.GetInt ("CurrentActiveChair") - 1).gameObject.SetActive (true);
		if (PlayerPrefs.HasKey ("CurrentActiveWallLamp"))				WallLamp.GetChild (PlayerPrefs.GetInt ("CurrentActiveWallLamp") - 1).gameObject.SetActive (true);
	}
}
