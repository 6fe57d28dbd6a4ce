using UnityEngine;

public class ShowMenu : MonoBehaviour
{
		public GameObject buttons;
		public GameObject buttonShow;
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		/// <summary>
		/// Opens the menu and hides the button that opened it.
		/// </summary>
		void OnClick(){
			buttons.SetActive(true);
			buttonShow.SetActive(false);
			
		}
}
