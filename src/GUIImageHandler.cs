/*
 * Delegate for Level's assembled event, raised once its layers have turned to solved.
 */
using UnityEngine;

public delegate void ImageAssembled();
