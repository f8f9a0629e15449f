/*
 * Keeps the options menu and the saved preferences in step. Start loads the saved values into the
 * sliders and toggles, and each frame Update copies the controls back into the public fields and
 * writes all five keys to PlayerPrefs. Toggles are stored as floats, 1 for on and 0 for off, so
 * their state carries over between runs.
 */
using UnityEngine;

public class OptionVariableController : MonoBehaviour {

	public UISlider BGMSlider;
	public UISlider SFXSlider;
	public UIToggle InvertYAxis;
	public UIToggle LockCamera;
	public UIToggle DisplayGrid;
	
	public float BGMValue;
	public float SFXValue;
	public bool InvertYAxisValue;
	public bool LockCameraValue;
	public bool DisplayGridValue;

	public float BGMIndex;
	public float SFXIndex;
	public float InvertYAxisIndex;
	public float LockCameraIndex;
	public float DisplayGridIndex;
	

	// Use this for initialization
	void Start () {
		
			// Volumes that were never saved start full on a first run.
			BGMSlider.value = PlayerPrefs.GetFloat("BGMVolume", 1);
			SFXSlider.value = PlayerPrefs.GetFloat("SFXVolume", 1);
	
			// A missing key reads as 0, so on a first run all three toggles start off.
			if(PlayerPrefs.GetFloat("InvertYAxis") == 1){
				InvertYAxis.value = true;
				}
			else{
				InvertYAxis.value = false;
			}
			if(PlayerPrefs.GetFloat("LockCamera") == 1){
				LockCamera.value = true;
				}
			else{
				LockCamera.value = false;
			}
			if(PlayerPrefs.GetFloat("DisplayGrid") == 1){
				DisplayGrid.value = true;
				}
			else{
				DisplayGrid.value = false;
			}
			
	}
	
	// Update is called once per frame
	void Update () {
		
		BGMValue = BGMSlider.value;
		SFXValue = SFXSlider.value;
		InvertYAxisValue = InvertYAxis.value;
		LockCameraValue = LockCamera.value;
		
		// Volumes are saved as the slider value unchanged, while each toggle is turned into 1 or 0
		// below before it is saved.
		BGMIndex = BGMSlider.value;
		SFXIndex = SFXSlider.value;
		
		if(InvertYAxis.value){

			InvertYAxisIndex = 1;
		}
		else{

			InvertYAxisIndex = 0;
		}
		
		if(LockCamera.value){
		
			LockCameraIndex = 1;
		
		}
		else
		{
			LockCameraIndex = 0;
		}
		
		if(DisplayGrid.value){
		
			DisplayGridIndex = 1;
		
		}
		else
		{
			DisplayGridIndex = 0;
		}
		
		PlayerPrefs.SetFloat("BGMVolume", BGMIndex);
		PlayerPrefs.SetFloat("SFXVolume", SFXIndex);
		PlayerPrefs.SetFloat("InvertYAxis", InvertYAxisIndex);
		PlayerPrefs.SetFloat("LockCamera", LockCameraIndex);
		PlayerPrefs.SetFloat("DisplayGrid", DisplayGridIndex);
		
		
		
	}
}
