/*
 * Empty MonoBehaviour base that scene GUI classes such as the options and trophies screens derive
 * from.
 */
using UnityEngine;

public class SceneEngine : MonoBehaviour {}
