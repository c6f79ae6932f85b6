/*
 * Delegates for game-screen GUI actions: next level, restart, solution, in-game menu shown or
 * hidden, and tutorial step.
 */
using UnityEngine;

public delegate void GameSceneGUIEventNextLevel();
public delegate void GameSceneGUIEventRestartLevel();
public delegate void GameSceneGUIEventSolution();
public delegate void GameSceneGUIEventIngameMenuStateChange(bool displayed);
public delegate void GameSceneGUIEventTutorialStep(int step);
