/*
 * Shows and hides a GameObject subtree. Awake records the starting active state as the visibility
 * flag, and setting Visible after that stores the flag and calls onVisible. onVisible then lets
 * each nested NGUIExtraComponent reapply its own stored flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NGUIExtraComponent : MonoBehaviour {
	protected bool isInitialized = false;
	protected bool isVisible = false;

	public bool IsVisible {
		get { return isVisible; }
	}

	public bool Visible {
		set {
			if (isInitialized) {
				isVisible = value;
				onVisible(value);
			} else {
				// Before initialize has run, the value is dropped and only this error is logged.
				Debug.LogError(string.Format("\"{0}\".Visible is called but not initialized.", name));
			}
		}
	}
	protected virtual void initialize() {
		if (!isInitialized) {
			isVisible = gameObject.active;
			isInitialized = true;
		}
	}

	protected virtual void starting() {
	}

	protected virtual void terminate() {
		if (isInitialized) {
			isInitialized = false;
		}
	}
	void Awake() {
		if (!isInitialized) {
			initialize();
		}
	}

	void Start() {
		starting();
	}

	void OnDestroy() {
		if (isInitialized) {
			terminate();
		}
	}

	internal virtual void onVisible(bool visible) {
		if (visible) {
			// Uses this component's stored flag, so a nested component that was hidden stays
			// inactive when a parent shows it.
			gameObject.SetActiveRecursively(isVisible);
			// Runs after activation, so nested components reapply their own visibility.
			_onVisibleChanged();
		} else {
			gameObject.SetActiveRecursively(false);
			_onVisibleChanged();
		}
	}
	/// <summary>
	/// visible值发生变化的时候，层级关系内部统一处理。
	/// 当前GameObject下的所有孩子节点，如果节点自身有NGUIExtraComponent，阻塞。
	/// </summary>
	private void _onVisibleChanged() {
		Queue<Transform> tQueue = new Queue<Transform>();
		tQueue.Enqueue(transform);
		while (tQueue.Count > 0) {
			Transform t = tQueue.Dequeue();
			NGUIExtraComponent comp = t.GetComponent<NGUIExtraComponent>();
			// The root is skipped because it is this component. A descendant with its own
			// component handles its own subtree, so its children are not enqueued.
			if (comp != null && comp != this) {
				comp.onVisible(gameObject.active);
			} else {
				foreach (Transform child in t) {
					tQueue.Enqueue(child);
				}
			}
		}
	}
}
