/*
 * Drag-and-drop piece for the tutorial. It follows the pointer while dragged, shrinks to 0.8 while
 * hovered, and eases back to its start after a drag ends. When released over a matching trigger,
 * it plays a sound if sound is on, calls the next TestManager step and destroys both objects. Coal
 * onto Coal calls End, ReadyBeaf(Clone) onto Plate(Clone) calls Humburger, and Noodle(Clone) onto
 * Noodle calls Humburger1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class coaladd : Top,
	IPointerDownHandler,IDragHandler,IPointerUpHandler, IEndDragHandler ,IPointerEnterHandler ,IPointerExitHandler
	{
		private RectTransform imgRect;
		private Vector3 startPos = Vector3.zero;
		private Vector3 uguiPos;
		private bool back;
		private bool canadd;
		private Vector3 imgReduceScale = new Vector3(0.8f, 0.8f, 1);
		private Vector3 imgNormalScale = Vector3.one;

		private GameObject aui;
		// Use this for initialization
		void Start() {
			imgRect = GetComponent<RectTransform>();
			startPos = transform.position;
		}
		/// <summary>
		/// In FixedUpdate, deltaTime is the fixed step. At 0.02 the factor is 0.2, so each step
		/// closes a fifth of the remaining gap.
		/// </summary>
		void FixedUpdate(){
			if (back) {
				transform.position = Vector3.Lerp (transform.position, startPos, Time.deltaTime*10f);
			}
		}
		public void OnPointerDown (PointerEventData eventData) {
		}
		public void OnDrag (PointerEventData eventData) {
			// Dragging clears canadd, so overlapping triggers are ignored until the pointer is
			// released.
			back = false;
			canadd = false;
			// Converts the screen pointer to a world point on this rect's plane, so the piece
			// follows the pointer.
			RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out uguiPos);
			transform.position = uguiPos;
		}
	public void OnPointerUp (PointerEventData eventData) {
		// Release arms canadd, and the match then happens on the next OnTriggerStay2D while the
		// overlap lasts.
		canadd = true;
	}
	void OnTriggerStay2D(Collider2D coll) {
		if (gameObject.name == "Coal" && coll.gameObject.name == "Coal" && canadd) {
			if (SoundOpen) {
				aui = Instantiate (Resources.Load ("Audio/PutPlate", typeof(GameObject))) as GameObject;
				Destroy (aui, 1f);

			}
			// Coal looks three levels up for TestManager, while the food pieces use their direct
			// parent.
			TestManager tm = transform.parent.parent.parent.GetComponent<TestManager> ();
			tm.End ();
			Destroy (coll.gameObject);
			Destroy (this.gameObject);
		}
		if (gameObject.name == "ReadyBeaf(Clone)" && coll.gameObject.name == "Plate(Clone)"  && canadd) {
			if (SoundOpen) {
				aui = Instantiate (Resources.Load ("Audio/PutPlate", typeof(GameObject))) as GameObject;
				Destroy (aui, 1f);

			}
			TestManager tm = transform.parent.GetComponent<TestManager> ();
			tm.Humburger ();
			Destroy (coll.gameObject);
			Destroy (this.gameObject);
		}
		if (gameObject.name == "Noodle(Clone)" && coll.gameObject.name == "Noodle"  && canadd) {
			if (SoundOpen) {
				aui = Instantiate (Resources.Load ("Audio/PutPlate", typeof(GameObject))) as GameObject;
				Destroy (aui, 1f);

			}
			TestManager tm = transform.parent.GetComponent<TestManager> ();
			tm.Humburger1 ();
			Destroy (coll.gameObject);
			Destroy (this.gameObject);
		}
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		back = true;
	}
	public void OnPointerEnter (PointerEventData eventData){
		imgRect.localScale = imgReduceScale;
	}
	public void OnPointerExit (PointerEventData eventData){
		imgRect.localScale = imgNormalScale;
	}
}
