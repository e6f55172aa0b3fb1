/*
 * Lets the user pick a quality level on a stepped slider and switch auto-detection on or off.
 * Awake builds two-way maps between slider step indices and the allowed quality levels, in the
 * order QualityDetection returns them, then sets the initial slider and checkbox values. Moving
 * the slider only updates selectedQualityLevel and the label. The choice is written through
 * QualityDetection.SetQuality when the component is disabled or destroyed.
 */
using UnityEngine;
using System.Collections.Generic;


public class QualitySlider : MonoBehaviour {

	public UIProgressBar slider = null;
	public UIToggle AutoDetectCheckbox = null;
	public UILabel QualityLabel = null;
	private int selectedQualityLevel = 0;
	private Dictionary<int,string> qualityNames = new Dictionary<int, string>();

	private Dictionary<int,int> sliderIndexToQualityMap = new Dictionary<int, int>();
	private Dictionary<Quality,int> qualityToSliderIndexMap = new Dictionary<Quality, int>();


	private void Awake() {
		if (slider == null) {
			slider = GetComponent<UIProgressBar>();
		}
		if (slider == null) {
			Debug.LogError("No slider found!");
			return;
		}

		// Start from the current level, so a disable with no slider movement applies nothing.
		selectedQualityLevel = QualityDetection.GetLevel();

		int sliderIndex = 0;
		foreach (Quality quality in QualityDetection.GetAllowedQualityLevels()) {
			qualityNames.Add((int)quality, QualityDetection.Localize(quality));
			sliderIndexToQualityMap.Add(sliderIndex, (int)quality);
			qualityToSliderIndexMap.Add(quality, sliderIndex); 

			sliderIndex++;
		} 



		// One slider step per allowed level, so each step position maps to exactly one map index.
		slider.numberOfSteps = qualityNames.Count;

		// The current level must be one of the allowed levels, or this dictionary lookup throws.
		QualityLabel.text = string.Format(Localization.Get("QualityName"), qualityNames[QualityDetection.GetLevel()]);
		EventDelegate.Set (slider.onChange, OnQualityChange);
		
		EventDelegate.Set (AutoDetectCheckbox.onChange, ToggleAutoDetect);

		SetAutoDetectQualityValue ();

		SetQualityValue ();

	}
	

	private void OnDisable()
	{
		Debug.Log("On disable");
		ApplyQualityLevel ();
	}


	private void OnDestroy() {
		Debug.Log("On destroy");
		ApplyQualityLevel ();
	}


	private void SetQualityValue() {
		slider.value = ConvertQualityToSliderValue(QualityDetection.GetQualityLevel ());
	}

	private void SetAutoDetectQualityValue() {
		AutoDetectCheckbox.value = QualityDetection.IsAutotuneQuality ();
	}

	
	public void ToggleAutoDetect () {
		// Auto-detect is stored immediately, unlike the slider level, which waits for disable or
		// destroy.
		QualityDetection.SetAutotuneQuality (UIToggle.current.value);
	}
	
	public void OnQualityChange() {
		selectedQualityLevel = ConvertSliderValueToQualityInt (UIProgressBar.current.value);
		
		UpdateQualityLevelName ();
		
	}

	private int ConvertSliderValueToQualityInt(float value) {

		int numberOfSteps = qualityNames.Count - 1;
		// Maps the 0..1 slider value back to a step index. With 4 allowed levels, numberOfSteps is
		// 3, so a value of 0.67 gives RoundToInt(2.01) = 2, which is the third allowed level.
		int indexOfSelectedName = Mathf.RoundToInt(numberOfSteps * value);

		return sliderIndexToQualityMap [indexOfSelectedName];
	}

	private float ConvertQualityToSliderValue(Quality value) {

		int numberOfSteps = qualityNames.Count - 1;

		int index = qualityToSliderIndexMap [value];

		// The inverse of ConvertSliderValueToQualityInt: with 4 allowed levels, index 2 gives 2/3,
		// about 0.667.
		return (float)index/numberOfSteps;
	}
	

	private void UpdateQualityLevelName() {
		string qualityLevelString = qualityNames[selectedQualityLevel];
		QualityLabel.text = string.Format(Localization.Get("QualityName"), qualityLevelString);
	}
	
	private void ApplyQualityLevel() {
		int oldQualityLevel = QualityDetection.GetLevel();
		// Both OnDisable and OnDestroy call this; SetQuality runs only while the selected level
		// differs from the one QualityDetection reports.
		if (oldQualityLevel != selectedQualityLevel) {
			QualityDetection.SetQuality(selectedQualityLevel);
		}
	}
	

}
