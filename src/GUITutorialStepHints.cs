/*
 * Tutorial step that plays a chain of sub-steps. Each sub-step's nextStep event advances to the
 * following one, and stepping past the last one hides this step.
 */
using UnityEngine;

public class GUITutorialStepHints : GUITutorialStep {
	
	public GUITutorialSubStep[] steps = null;
	private int currentStep = 0;
	
	public override void Show () 
	{
		base.Show();
		
		foreach (var step in steps) 
		{
			step.nextStep -= NextStep;
			// Removing the handler before adding it keeps a single subscription per sub-step when
			// Show runs again.
			step.nextStep += NextStep;
		}
		
		if (BuildSettings.Instance.AreSolutionsEnabled()) 
		{
			ShowStep(0);
		}
		else 
		{
			// When solutions are disabled, the chain starts at index 2 and skips the first two
			// sub-steps.
			ShowStep (2);
		}
	}
	
	public override void Hide () 
	{
		base.Hide();
		
		foreach (var step in steps) 
		{
			step.nextStep -= NextStep;
		}
		
		HideAllSteps();
	}
	
	void NextStep () 
	{
		ShowStep(currentStep + 1);
	}
	
	public void SkipButtonClick (GameObject button) 
	{
		NextStep();
	}
	
	void HideAllSteps () 
	{
		for (int index = 0; index < steps.Length; ++index) 
		{
			steps[index].Hide();
		}
	}
	
	void ShowStep (int step) 
	{
		if (step >= 0 && step < steps.Length) 
		{
			currentStep = step;
			
			for (int index = 0; index < steps.Length; ++index) 
			{
				if (index == currentStep) 
				{
					steps[index].Show();
				}
				else 
				{
					steps[index].Hide();
				}
			}
		}
		else 
		{
			Hide();
		}
	}
}
