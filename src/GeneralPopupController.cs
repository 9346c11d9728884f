using UnityEngine;

public class GeneralPopupController : NGUIPopupController
{
	public UILabel tittle,content;
	private bool shown;


    void Start()
    {
        // Opens the popup with sample text as soon as the object starts, unless a caller has
        // already shown it.
        if (!shown)
            Show("test", "dong tren \n dong duoi");
    }

    /// <summary>
    /// Sets both labels before opening so the popup never shows old text.
    /// </summary>
    public void Show(string tittle,string content){
        shown = true;
        this.tittle.text = tittle;
        this.content.text = content;
        Open ();
    }


	public override void Open()
    {
        base.Open();
        this.gameObject.SetActive(true);
    }
    public override void Close()
    {
        base.Close();
        this.gameObject.SetActive(false);
    }

}
