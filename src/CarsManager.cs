using UnityEngine;

/// <summary>
/// The player's cars and the selected one.
/// </summary>
public class CarsManager : MonoBehaviour {

	public int C_CarID;
	public int C_CarScore;
	public string C_CarName;
	public CarSpecs[] cars_specs;

	/// <summary>
	/// Hides the car models.
	/// </summary>
	public void Dis_Cars(){
		for(int i = 0; i < cars_specs.Length; i++){
			cars_specs[i].gameObject.SetActive(false);
		}
	}
}
