/*
 * Holds one level: an image file name, the ID of its level pack, a tutorial step number and two
 * solution flags, plus the ID, enabled flag and order from DBDataOrdered.
 */
using UnityEngine;

public class LevelData : DBDataOrdered
{
	private string _image;
	private int _levelpackID;
	private int _tutorialStep;
	private bool _solutionUsePermitted;
	private bool _alwaysShowSolution;
	
	/// <summary>
	/// Order is the fifth parameter, after levelpackID and before tutorialStep.
	/// </summary>
	public LevelData(int id, bool enabled, string image, int levelpackID, int order, int tutorialStep, 
	                 bool solutionUsePermitted, bool alwaysShowSolution) : base(id, enabled, order) {
		_image = image;
		_levelpackID = levelpackID;
		_tutorialStep = tutorialStep;
		_solutionUsePermitted = solutionUsePermitted;
		_alwaysShowSolution = alwaysShowSolution;
	}
	
	public string GetImageFilename() {
		return _image;
	}
	
	/// <summary>
	/// GameDataCache.GetCachedLevelsForLevelPackWithID filters cached levels on this value.
	/// </summary>
	public int GetLevelpackID() {
		return _levelpackID;
	}

	public int GetTutorialStep() {
		return _tutorialStep;
	}

	public bool IsSolutionUsePermitted() {
		return _solutionUsePermitted;
	}

	public bool AlwaysShowSolution() {
		return _alwaysShowSolution;
	}
}
