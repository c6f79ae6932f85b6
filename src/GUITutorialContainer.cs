/*
 * Coordinates a set of tutorial steps. Start hides every step at once and subscribes to each
 * step's displayed and hidden events. It re-raises those events with the step's index in the
 * array. ShowStep shows one step and hides the rest, and Hide hides them all. The listeners are
 * removed on destroy.
 */
using UnityEngine;

public delegate void GUITutorialContainerEventStepStatus (int step);

public class GUITutorialContainer : MonoBehaviour {
	
	public GUITutorialStep[] steps;
	
	public event GUITutorialContainerEventStepStatus stepDisplayed;
	public event GUITutorialContainerEventStepStatus stepHidden;
	
	void Start () 
	{
		for (int stepIndex = 0; stepIndex < steps.Length; stepIndex++) 
		{
			steps[stepIndex].HideCompletely();
		}
		
		CreateEventListeners();
	}
	
	void OnDestroy () 
	{
		RemoveEventListeners();
	}
	
	public void ShowStep (uint step) 
	{
		// step is unsigned, so the >= 0 test always holds and only the upper bound filters. An
		// out-of-range step does nothing.
		if (step >= 0 && step < steps.Length) 
		{
			for (int index = 0; index < steps.Length; index++) 
			{
				if (steps[index] != null) 
				{
					if (index == step) 
					{
						steps[index].Show();
					}
					else 
					{
						steps[index].Hide();
					}
				}
			}
		}
	}
	
	public void Hide ()
	{
		for (int index = 0; index < steps.Length; index++) 
		{
			if (steps[index] != null) 
			{
				steps[index].Hide();
			}
		}
	}
	
	int GetStepIndex (GUITutorialStep step) 
	{
		for (int index = 0; index < steps.Length; index++) 
		{
			if (steps[index] == step) 
			{
				return index;
			}
		}
		// Listeners receive -1 for a step that is not in the array.
		return -1;
	}
	
	void StepDisplayed (GUITutorialStep step) 
	{
		if (stepDisplayed != null) 
		{
			stepDisplayed(GetStepIndex(step));
		}
	}
	
	void StepHidden (GUITutorialStep step) 
	{
		if (stepHidden != null) 
		{
			stepHidden(GetStepIndex(step));
		}
	}
	
	void CreateEventListeners()
	{
		foreach (var step in steps) 
		{
			step.stepDisplayed += StepDisplayed;
			step.stepHidden += StepHidden;
		}
	}
	
	void RemoveEventListeners()
	{
		foreach (var step in steps) 
		{
			step.stepDisplayed -= StepDisplayed;
			step.stepHidden -= StepHidden;
		}
	}
}
