/*
 * Holds one static, settable ModelLevelInterface shared by all callers.
 */
using UnityEngine;

public class ModelLevelUIController
{
	private static ModelLevelInterface modelLevelImpl;
	public static ModelLevelInterface ModelLevelImpl {
		get {
			return modelLevelImpl;
		}
		set {
			modelLevelImpl = value;
		}
	}
}
