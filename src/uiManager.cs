/*
 * Runs the in-game UI overlay. On Awake it finds its buttons under fixed child paths, sends every
 * one of their clicks to Click, and builds the table that maps inventory item names to detail
 * panels. The inventory is a scrolling column of slots under itemRoot: the first six are reused
 * and any more are cloned from the item template, while itemCount and itemListName track what is
 * shown. initAddItem, deleItem and intItemList keep the slots, their sprites and the content
 * height (94 per row plus 10) in step. Selecting a slot goes through selectItem to
 * gameSceneManager and then to hasEvent, which opens the item's panel after closePanel or
 * closeItemPanel asks gameSceneManager to back out of any other open one.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Awake publishes the most recently woken instance in the static field instance.
/// </summary>
public class uiManager : MonoBehaviour
{
    ArrayList DontDestoryInventoryItems = new ArrayList();
    /// <summary>
    /// Names of held items in the order they were added. deleItem checks membership here and, with
    /// six or fewer slots, refills the slots from this list, so it has to stay in step with
    /// itemCount.
    /// </summary>
    public ArrayList itemListName = new ArrayList();
    Transform btn_help;
    Transform btn_home;
    Transform btn_dianzan;
    Transform btn_moreGame;
    Transform Gold;
    Transform itemRoot;
    Transform itemRootShow;
    Transform Magnifier;
    Transform itemClone;
    /// <summary>
    /// Found at the same path as Gold, so both refer to one button; Click tests against this field.
    /// </summary>
    Transform addGoldRoot;
    Transform setting_btn;
    Transform root;
    Transform vedio_btn;
    Transform removeAD_btn;
    Transform root2;
    Transform voice_btn;
    Transform shouHui_btn ;
    Transform huiquBtn;
    Transform chenjiu_btn;

    public Transform btn_task;
    public Transform btn_store;

    public static uiManager instance;
    /// <summary>
    /// Incremented for each added item and decremented for each removed one. It picks which preset
    /// slot to fill and sets the row count once there are more than six slots.
    /// </summary>
    public int itemCount ;

	private bool isShowSetting;
	/// <summary>
	/// Seconds the settings bar has been shown. Awake starts it at 8.5, so with the 10 second limit
	/// in Update the bar first slides away about 1.5 seconds after the scene opens.
	/// </summary>
	private float showTime;
	/// <summary>
	/// Panels last opened for an item. closePanel compares each of them with the panel about to
	/// open, and a destroyed or inactive handle makes the caller load the panel again.
	/// </summary>
	public GameObject showOBJ1;
	public GameObject showOBJ2;
	public GameObject showOBJ3;
	public GameObject showOBJ4;
	public GameObject showOBJ5;
	public GameObject showOBJ6;
	public GameObject showOBJ7;
	public GameObject showOBJ8;
	public GameObject showOBJ9;
	public GameObject showOBJ10;
	public GameObject zhiOBJ;
	public GameObject zhi1OBJ;
	public GameObject showOBJ11;
	public GameObject showOBJ12;
	public GameObject showOBJ13;
	public GameObject showOBJ14;
	public GameObject showOBJ15;
	public GameObject showOBJ16;
	
	public GameObject commonOBJ1;
	public GameObject commonOBJ2;
	public GameObject commonOBJ3;
	public GameObject commonOBJ4;
	
	public Transform beibao;
	public Transform openBeibao;
	public Transform lookBtn ;

	public Transform adBG;
	public Transform removeAD_btn2 ;

	/// <summary>
	/// Each key is an item name. The first list entry is the panel name passed to showPanel, a
	/// second entry of "2" makes showItemPanel also send show to that panel, and a third entry, if
	/// present, limits the item to the level with that number.
	/// </summary>
	void initShowItemOBJ()
	{
		if(showObjNameList==null)
			showObjNameList = new Dictionary<string, List<string>>();
		
		
		showObjNameList.Add("g1_yaoshi1",new List<string>(){"Event_g1_suiKey","2"});
		showObjNameList.Add("g1_yaoshi2",new List<string>(){"Event_g1_suiKey","2"});
		
		showObjNameList.Add("g1_jiugg_page",new List<string>(){"Event_g1_jiugg_page"});
		showObjNameList.Add("g1_box_s11",new List<string>(){"Event_g1_box_s11"});
		showObjNameList.Add("g1_tieguan",new List<string>(){"Event_g1_g1_tieguan"});
		showObjNameList.Add("g1_s69_道具把手",new List<string>(){"Event_g1_gousheng"});
		showObjNameList.Add("g1_jixie_dizuo",new List<string>(){"Event_g1_jixie_dizuo"});
		showObjNameList.Add("g1_mimaxiang",new List<string>(){"Event_g1_mimaxiang"});
		showObjNameList.Add("g1_rou1",new List<string>(){"Event_g1_rou1"});
		showObjNameList.Add("g1_shucha",new List<string>(){"Event_g1_shucha"});
		showObjNameList.Add("g1_shuitong",new List<string>(){"Event_g1_shuitong"});
		showObjNameList.Add("g1_zupu",new List<string>(){"Event_g1_zupu"});
		showObjNameList.Add("g1_juanzhou",new List<string>(){"Event_g1_juanzhou"});
		showObjNameList.Add("g1_mingpai",new List<string>(){"Event_g1_mingpai"});
		showObjNameList.Add("g1_s84_book",new List<string>(){"Event_g1_s84_book"});
		showObjNameList.Add("g1_zhaopian",new List<string>(){"Event_g1_zhaopian_zhi"});
		showObjNameList.Add("g1_yaoshiwei",new List<string>(){"Event_g1_yaoshi"});
		showObjNameList.Add("yaoshiwei2",new List<string>(){"Event_g1_yaoshi2"});
		showObjNameList.Add("mutiao",new List<string>(){"Event_g1_huoba"});
		showObjNameList.Add("zhi",new List<string>(){"Event_g1_zhi"});
		showObjNameList.Add("mianbaop",new List<string>(){"Event_g1_hbb"});
		showObjNameList.Add("xgp",new List<string>(){"Event_g1_xgp"});
		showObjNameList.Add("mfhezi",new List<string>(){"Event_g1_mfhezi"});
		showObjNameList.Add("mitixiansuo",new List<string>(){"Event_g1_mtxs"});
		showObjNameList.Add("fanyishu",new List<string>(){"Event_g1_fyshu"});
		showObjNameList.Add("qz2",new List<string>(){"Event_g1_qz"});
		showObjNameList.Add("qz3",new List<string>(){"Event_g1_qz3"});
		showObjNameList.Add("juanzhou",new List<string>(){"Event_g1_juanzhou"});
		showObjNameList.Add("faz",new List<string>(){"Event_g1_faz"});
		showObjNameList.Add("fazhang",new List<string>(){"Event_g1_fazhang"});
		
		showObjNameList.Add("g9_box",new List<string>(){"Event_g9_box"});
		showObjNameList.Add("g9_juanzhou",new List<string>(){"Event_g9_juanzhou"});
		showObjNameList.Add("g9_jixieyuanj_huai",new List<string>(){"Event_g9_jixieyuanj_huai"});


		// Copies the eligible keys into allShowObj with no panel yet, and showItemPanel ignores
		// any name missing there; for example an entry whose third value is "3" is kept only when
		// GameManager.cur_level is 3.
		foreach (var keyName in showObjNameList.Keys)
		{
			if (showObjNameList[keyName].Count == 3 && showObjNameList[keyName][2]!=GameManager.cur_level+string.Empty)
			{
				continue;
			}
			
			allShowObj.Add(keyName,null);
		}
	}


	void Awake()
	{
		// Runs before any button is wired, so allShowObj is filled before a slot can be selected.
		initShowItemOBJ();
		
		instance = this;
		isShowSetting = true;
		itemCount = 0;
		// With the 10 second limit in Update, this leaves about 1.5 seconds before the bar hides.
		showTime = 8.5f;
		root = transform.Find("mask/root");
		root2 = transform.Find("mask/root2");
		setting_btn = transform.Find("Button_setting");
		
		btn_help = transform.Find("Button_help");
		
		adBG = transform.Find("adBG");
		
		
		btn_home = transform.Find("mask/root/Button_home");
		btn_dianzan = transform.Find("mask/root/Button_dianzan");
		btn_moreGame = transform.Find("mask/root2/more_game");
		Gold = transform.Find("mask/root/Button_Gold");
		itemRoot = transform.Find("itemRoot/root/Viewport/root");
		// itemRootShow is the whole sliding inventory panel; itemRoot is the scroll content that
		// holds the slots.
		itemRootShow = transform.Find("itemRoot");

		huiquBtn=itemRootShow.Find("huiqu");
		
		chenjiu_btn = transform.Find("mask/root2/chenjiu");
		
		// Template cloned for every slot past the sixth and for each slot rebuilt in initItemRoot.
		itemClone = transform.Find("item");
		lookBtn = transform.Find("look");

		addGoldRoot = transform.Find("mask/root/Button_Gold");
		vedio_btn = transform.Find("Button_vedio/Button");
		removeAD_btn = transform.Find("mask/root/Button_removeAD");
		removeAD_btn2 = transform.Find("Button_removeAD");

		voice_btn = transform.Find("mask/root2/Button_voice");
		shouHui_btn = transform.Find("mask/root/shouqi");
		btn_task = transform.Find("Button_task");
		btn_store = transform.Find("storeBtn");

		// Every button sends its clicks to Click, which tells them apart by the Transform it
		// receives.
		NewEventInterface.AddOnEvent(lookBtn, Click, "onClick");
		NewEventInterface.AddOnEvent(chenjiu_btn, Click, "onClick");
		NewEventInterface.AddOnEvent(shouHui_btn, Click, "onClick");
		NewEventInterface.AddOnEvent(btn_help, Click, "onClick");
		
		NewEventInterface.AddOnEvent(btn_home, Click, "onClick");
		NewEventInterface.AddOnEvent(btn_dianzan, Click, "onClick");
		NewEventInterface.AddOnEvent(btn_moreGame, Click, "onClick");
		NewEventInterface.AddOnEvent(addGoldRoot, Click, "onClick");
		NewEventInterface.AddOnEvent(setting_btn, Click, "onClick");
		NewEventInterface.AddOnEvent(vedio_btn, Click, "onClick");
		NewEventInterface.AddOnEvent(removeAD_btn, Click, "onClick");
		NewEventInterface.AddOnEvent(removeAD_btn2, Click, "onClick");
		NewEventInterface.AddOnEvent(voice_btn, Click, "onClick");

		// beibao and openBeibao are not looked up by path here, so they have to be set before
		// Awake runs.
		NewEventInterface.AddOnEvent(beibao, Click, "onClick");
		NewEventInterface.AddOnEvent(openBeibao, Click, "onClick");
		NewEventInterface.AddOnEvent(huiquBtn, Click, "onClick");
		NewEventInterface.AddOnEvent(btn_task, Click, "onClick");
		NewEventInterface.AddOnEvent(btn_store, Click, "onClick");

		if (ad_script.GetInstance().noAds())
		{
			removeAD_btn2.gameObject.SetActive(false);
		}

		Transform canKaoText = transform.Find("mask/root/Button_Gold/Text");
		// Shows the gold count as "X" followed by the number.
		canKaoText.GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();
		// Level 0 hides the settings button, both bars, help and video; Update also skips level 0,
		// so the hide timer never runs there.
		if (GameManager.cur_level == 0)
		{
			setting_btn.gameObject.SetActive(false);
			root.gameObject.SetActive(false);
			root2.gameObject.SetActive(false);
			btn_help.gameObject.SetActive(false);
			transform.Find("Button_vedio").gameObject.SetActive(false);
		}

		// Shown on level 1 only when PlayerPrefs holds a g1_showDJS value other than 300; with no
		// stored key GetInt returns 300 and the object stays as it is.
		if (GameManager.cur_level == 1&&PlayerPrefs.GetInt("g1_showDJS",300)!=300)
		{
			transform.Find("time").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides only the second remove-ads button; adBG is left as it is.
	/// </summary>
	public void HeidADBG()
	{
		removeAD_btn2.gameObject.SetActive(false);
	}

	void Update()
	{
		// Level 122 is set by the home button just before the loading scene starts, so the bar is
		// not slid away during that load.
		if (GameManager.cur_level == 122 || GameManager.cur_level == 0)
			return;
		if (isShowSetting)
		{
			showTime += Time.deltaTime;
			if (showTime >= 10f)
			{
				// hideSetting clears isShowSetting, so the timer stops and this runs once.
				hideSetting();
			}
		}
	}

	/// <summary>
	/// Slides root to x -550 and root2 to y 388 over half a second. The settings button comes back
	/// only when the root tween is killed, which DOTween does when the tween completes unless
	/// auto-kill is turned off. The collapse button calls this directly, which also stops the
	/// timer.
	/// </summary>
	void hideSetting()
	{
		isShowSetting = false;
		showTime = 0f;
		root.DOLocalMoveX(-550f, 0.5f).OnKill(showBtn);
		root2.DOLocalMoveY(388f, 0.5f);
	}

	void showBtn()
	{
		setting_btn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Toggles by the panel's active flag. An open panel hides its close button, slides to x 655
	/// and is deactivated in heid1 when that tween ends. A closed panel is activated and swaps the
	/// bag buttons at once, then slides to x 524, and the close button appears in show1.
	/// </summary>
	void showInventory() {
		if (itemRootShow.gameObject.activeSelf)
		{
			itemRootShow.DOLocalMoveX(655f, 0.5f).OnKill(heid1);
			huiquBtn.gameObject.SetActive(false);
		}
		else
		{
			itemRootShow.gameObject.SetActive(true);

			beibao.gameObject.SetActive(false);
			openBeibao.gameObject.SetActive(true);
			
			itemRootShow.DOLocalMoveX(524, 0.5f).OnKill(show1);
		}
		
		
	}

	/// <summary>
	/// Called when the closing slide ends; only then does the closed bag button come back.
	/// </summary>
	void heid1()
	{
		itemRootShow.gameObject.SetActive(false);
		beibao.gameObject.SetActive(true);
		openBeibao.gameObject.SetActive(false);
	}
	void show1()
	{
		huiquBtn.gameObject.SetActive(true);
	}


	/// <summary>
	/// Plays the click sound for any wired button, then runs the first matching branch; a Transform
	/// that matches no branch gets only the sound.
	/// </summary>
	public void Click(Transform tr)
	{
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		if (tr == btn_help)
		{
			GameManager.GetInstance().reqHelp();
			
		}
		else if (tr == btn_home)
		{
			// With no ad_script instance the home button does nothing else: no banner hide and no
			// scene load.
			if (ad_script.instance == null)
			{
				return;
			}

			ad_script.GetInstance().hiedBanner();
			// Setting level 122 before loading keeps Update from running the hide timer while the
			// loading scene comes up.
			GameManager.cur_level = 122;
			Application.LoadLevelAsync("loading");
		}

		else if (tr == btn_dianzan)
		{
			// Resets the timer, which matters only while the bar is still shown, since Update
			// stops counting after hideSetting.
			showTime = 0f;
			GameManager.GetInstance().goToPJ();
		}
		else if (tr == btn_moreGame)
		{
			GameManager.GetInstance().moGame();
		}

		else if (tr == removeAD_btn||tr==btn_store)
		{
			GameManager.GetInstance().showStore();
		}
		else if (tr == removeAD_btn2)
		{
			GameManager.BuyAD();
		}
		else if (tr == beibao||tr == huiquBtn||tr == openBeibao)
		{
			showInventory();
		}
		else if (tr == addGoldRoot)
		{
			showTime = 0f;
			GameManager.GetInstance().showStore();
		}
		else if (tr == voice_btn)
		{
			PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
		}
		else if (tr == setting_btn)
		{
			PanelManager.GetInstance().LoadOther("Prefabs/public/setingPanel", transform);
		}
		else if (tr == vedio_btn)
		{
			PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", transform);
		}
		else if (tr == shouHui_btn)
		{
			
			hideSetting();
		}
		else if (tr == lookBtn)
		{
			// Opens a detail view for whatever gameSceneManager currently has selected.
			showLookItem(gameSceneManager.instance.GetSelectOBJ().name);
		}
		else if (tr == chenjiu_btn)
		{
			PanelManager.GetInstance().LoadOther("Prefabs/public/CJPanel", transform);
		}
		else if (tr == btn_task)
		{

			// Shows child "1" and hides child "2" of the task button before the task panel loads.
			btn_task.Find("1").gameObject.SetActive(true);
			btn_task.Find("2").gameObject.SetActive(false);
			PanelManager.GetInstance().LoadOther("Prefabs/public/taskPanel", transform);
		}
	}

	/// <summary>
	/// Turns every slot back into an empty one: icon and highlight off, click listeners removed and
	/// the name reset to "item", which selectItem treats as empty.
	/// </summary>
	void deleImage()
	{
		for (int i = 0; i < itemRoot.childCount; i++)
		{
			Transform tr = itemRoot.GetChild(i);
			tr.Find("daoju").gameObject.SetActive(false);
			tr.Find("Image_jihuo").gameObject.SetActive(false);
			tr.GetComponent<Button>().onClick.RemoveAllListeners();
			tr.name = "item";
		}
	}


	/// <summary>
	/// itemCount is raised first, so the new item's slot is itemCount - 1. The first six items go
	/// into preset children, which have to exist, and from the seventh on a clone of itemClone is
	/// appended. The height is 94 per row plus 10 and never less than six rows: 4 items give 574,
	/// and 8 items with 8 slots give 762.
	/// </summary>
	public void initAddItem(string itemName)
	{
		itemCount++;
		itemListName.Add(itemName);

		Transform item;
		if (itemCount <= 6)
		{
			item = itemRoot.GetChild(itemCount - 1);
		}
		else
		{
			item = Instantiate(itemClone);
			item.SetParent(itemRoot, false);
			item.gameObject.SetActive(true);
		}

		string filename = "item" + GameManager.cur_level + "/";
		// Looks for the icon under "item" plus the level number, for example item3/name on level
		// 3, and falls back to the "default" sprite.
		Sprite sprite = Resources.Load(filename + itemName, typeof (Sprite)) as Sprite;
		if (sprite == null)
		{
			print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
			sprite = Resources.Load("default", typeof (Sprite)) as Sprite;
		}

		// Naming the slot after the item lets selectItem, deleItem and hasEvent find the item by
		// the slot's name.
		item.name = itemName;

		GameObject chosenOBJ = item.Find("daoju").gameObject;
		chosenOBJ.GetComponent<Image>().sprite = sprite;

		NewEventInterface.AddOnEvent(item, selectItem, "ButtononClick");
		chosenOBJ.SetActive(true);
		int count = 0;
		// Fewer than seven children means only the preset six slots exist, so six rows are kept;
		// otherwise the row count follows itemCount.
		if (itemRoot.childCount < 7)
			count = 6;
		else
		{
			count = itemCount;
		}

		itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 94 * count + 10);
	}

	public void addItem(string itemName)
	{
		initAddItem(itemName);

	}
	
	/// <summary>
	/// Does nothing unless the name is listed and SQLManager.UseItem returns true; when UseItem
	/// returns false, the count, list and slots stay unchanged.
	/// </summary>
	public void deleItem(string itemName)
	{
		if (!itemListName.Contains(itemName))
		{
			print("没有该道具--" + itemName);
			return;
		}
		
		if (!SQLManager.GetInstance().UseItem(itemName))
		{
			return;
		}
			
		itemCount--;
		// ArrayList.Remove drops only the first matching entry, so a name held twice leaves one
		// entry behind.
		itemListName.Remove(itemName);
		
		// With six or fewer slots, all of them are cleared and refilled from itemListName, so the
		// remaining items move up into the first slots. With more slots, only the first slot with
		// this name is removed.
		if (itemRoot.childCount < 7)
		{
			deleImage();
			for (int i = 0; i < itemListName.Count; i++)
			{
				addItem1((string) itemListName[i], i);
			}
		}
		else
		{
			for (int i = 0; i < itemRoot.childCount; i++)
			{
				if (itemRoot.GetChild(i).name == itemName)
				{
					// DestroyImmediate removes the slot at once, so the childCount read below
					// already leaves it out.
					DestroyImmediate(itemRoot.GetChild(i).gameObject);
					break;
				}
			}
		}

		int count = 0;
		if (itemRoot.childCount < 7)
		{
			count = 6;
			// Back at six rows, the content's y position is reset to 0.
			itemRoot.localPosition = new Vector3(itemRoot.localPosition.x, 0, 0);
		}
		else
		{
			count = itemCount;
		}

		itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 94 * count + 10);
		// Hides the look button after every removal that got this far.
		heidLookItem();
	}

	
	/// <summary>
	/// Fills the slot at index with the item's icon, name and click handler in the same way as
	/// initAddItem, but leaves itemCount and the height alone. deleItem calls it only while there
	/// are fewer than seven slots.
	/// </summary>
	private void addItem1(string itemName, int index)
	{
		Transform item;

		if (index < 6)
		{
			item = itemRoot.GetChild(index);
		}
		else if (itemRoot.GetChild(index) == null)
		{
			item = Instantiate(itemClone);
			item.SetParent(itemRoot, false);
			item.gameObject.SetActive(true);
		}
		else
		{
			item = itemRoot.GetChild(index);
		}

		string filename = "item" + GameManager.cur_level + "/";
		Sprite sprite = Resources.Load(filename + itemName, typeof (Sprite)) as Sprite;
		if (sprite == null)
		{
			print("没有找到资源,已经加载默认图标，请检查！！！" + itemName);
			sprite = Resources.Load("default", typeof (Sprite)) as Sprite;
		}

		item.name = itemName;
		GameObject chosenOBJ = item.Find("daoju").gameObject;
		chosenOBJ.GetComponent<Image>().sprite = sprite;

		NewEventInterface.AddOnEvent(item, selectItem, "ButtononClick");
		chosenOBJ.SetActive(true);
	}

	public void updataItemList()
	{
		// Rebuilds every slot from gameSceneManager's item list.
		intItemList();
	}
	
	/// <summary>
	/// Replaces every slot with item_count fresh clones and sizes the content for at least six
	/// rows: 3 items give 3 slots and a height of 574, and 9 give 9 slots and 856. itemCount and
	/// itemListName are left unchanged here.
	/// </summary>
	public void initItemRoot(int item_count)
	{
		for (int i = itemRoot.childCount - 1; i >= 0; i--)
		{
			// Each slot is detached before Destroy, which is deferred to the end of the frame, so
			// the new slots below are children 0 and on at once.
			Transform child = itemRoot.GetChild(i);
			child.SetParent(null, false);
			Destroy(child.gameObject);
		}

		int h = 0;
		if (item_count < 7)
			h = 6;
		else
		{
			h = item_count;
		}

		for (int i = 0; i < item_count; i++)
		{
			Transform item = Instantiate(itemClone);
			item.SetParent(itemRoot, false);
			item.gameObject.SetActive(true);
		}

		itemRoot.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 94 * h + 10);
	}

	/// <summary>
	/// Turns off the highlight image on every slot.
	/// </summary>
	public void clearSeleObj(GameObject go)
	{
		int childCount = itemRoot.childCount;
		for (int i = 0; i < childCount; i++)
		{
			itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the slots in the order of gameSceneManager.instance.itemList, naming each slot
	/// after its item and wiring its click to selectItem.
	/// </summary>
	void intItemList()
	{
		//按钮数量
		List<string> list = gameSceneManager.instance.itemList;
		initItemRoot(list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			string filename = "item" + GameManager.cur_level + "/";
			Sprite sprite = Resources.Load(filename + list[i], typeof (Sprite)) as Sprite;
			if (sprite == null)
			{
				print(list[i]);
				print("没有找到资源");
				// An item with no sprite takes the default icon, as in initAddItem, so its slot is
				// still named and clickable.
				sprite = Resources.Load("default", typeof (Sprite)) as Sprite;
			}

			itemRoot.GetChild(i).name = list[i];

			GameObject chosenOBJ = itemRoot.GetChild(i).Find("daoju").gameObject;
			chosenOBJ.GetComponent<Image>().sprite = sprite;
			NewEventInterface.AddOnEvent(itemRoot.GetChild(i), selectItem, "ButtononClick");
			chosenOBJ.SetActive(true);
		}
	}

	/// <summary>
	/// Clears all highlights, then highlights the clicked slot. A slot holding an item is reported
	/// to gameSceneManager as the selection, its detail panel opens through hasEvent, and its name
	/// goes to ShowText.
	/// </summary>
	public void selectItem(Transform tr)
	{
		audioManager.GetInstance().PlaySoundEffect("music/lookItem");
		int childCount = itemRoot.childCount;

		for (int i = 0; i < childCount; i++)
		{
			itemRoot.GetChild(i).Find("Image_jihuo").gameObject.SetActive(false);
		}


		if (tr != null)
		{
			tr.Find("Image_jihuo").gameObject.SetActive(true);
			// A slot still named "item" is empty. Its highlight and the selection are cleared.
			if (tr.name == "item")
			{
				tr.Find("Image_jihuo").gameObject.SetActive(false);
				gameSceneManager.instance.onSelectItem(null);
				return;
			}
		}
		else
		{
			// No slot: nothing is selected.
			gameSceneManager.instance.onSelectItem(null);
			return;
		}

		gameSceneManager.instance.onSelectItem(tr.gameObject);
		
		hasEvent(tr.name);

		ShowText.instance.showText(tr.name);
	}

	/// <summary>
	/// Records the item in SQLManager with count 1 and the given use count before any animation.
	/// With no source Transform the item goes straight to gameSceneManager.getItem; otherwise a
	/// copy flies to the bag first.
	/// </summary>
	public void GetItem(Transform item, string itemName,bool dontDestoryItemByLoad=true,int useTimes = 1)
	{
		SQLManager.GetInstance().AddItem(itemName, 1,useTimes);

		if (item == null)
		{

			gameSceneManager.instance.getItem(itemName);

			return;
		}

		// Animates a copy and leaves the scene object itself untouched. The copy is moved under
		// this UI with its world position kept, and it needs an Image component because its
		// material is cleared next.
		GameObject goTemp = Instantiate(item.gameObject, item.position, item.rotation, item.parent);
		item = goTemp.transform;
		item.SetParent(transform, true);
		item.gameObject.SetActive(true);
		item.GetComponent<Image>().material = null;
		//动画
		item.DOLocalMove(new Vector3(0f, 0f, 0f), 0.5f);
		// Moves the copy to the centre while doubling its size over half a second; when the scale
		// tween ends, onOver1 takes over.
		item.DOScale(2f, 0.5f).OnKill(() => onOver1(item, itemName));
	}




	/// <summary>
	/// Shrinks the copy to 0 while it flies toward the bag. If the inventory panel is open it aims
	/// at y 100 - (itemCount - 1) * 100, so itemCount 1, 2 and 3 give 100, 0 and -100, and from 4
	/// on it aims at a fixed -163. If the panel is closed it aims at the bag button.
	/// </summary>
	void onOver1(Transform item, string itemName)
	{
		item.DOScale(0f, 0.5f).OnKill(() => onOver2(item, itemName));
		if (itemRootShow.gameObject.activeSelf)
		{
			if (itemCount < 4)
				item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, 100-(itemCount - 1) * 100, 0f), 0.5f);
			else
			{
				item.DOLocalMove(new Vector3(beibao.transform.localPosition.x, -163, 0f), 0.5f);
			}
		}
		else
		{
			item.DOLocalMove(beibao.transform.localPosition, 0.5f);
		}
	}

	/// <summary>
	/// Only after the shrink ends is the item handed to gameSceneManager.getItem and the copy
	/// destroyed.
	/// </summary>
	void onOver2(Transform item, string itemName)
	{
		item.gameObject.SetActive(false);
		gameSceneManager.instance.getItem(itemName);
		Destroy(item.gameObject);
	}

	/// <summary>
	/// Every name except g5_tuzi_LookItem opens the shared Event_Look panel and sends it show. That
	/// one name gets its own panel from ComonPanel/ and no show message. closePanel runs first so
	/// any other open panel is backed out of.
	/// </summary>
	void showLookItem(string name)
	{
		if (name != "g5_tuzi_LookItem")
		{
			closePanel(showOBJ6);
			// Reuses the stored panel while it is alive and active, and loads a fresh one
			// otherwise.
			if (!showOBJ6 || !showOBJ6.gameObject.activeSelf)
			{
				showOBJ6 = PanelManager.GetInstance().Load(string.Empty, "Event_Look",false,true);
			}

			showOBJ6.SendMessage("show");
		}
		else
		{
			closePanel(showOBJ7);
			if (!showOBJ7 || !showOBJ7.gameObject.activeSelf)
			{
				showOBJ7 = PanelManager.GetInstance().Load("ComonPanel/", "Event_g5_tuzi_LookItem",false,true);
			}
		}
	}

	public void heidLookItem()
	{
		if (lookBtn.gameObject.activeSelf)
		{
			lookBtn.gameObject.SetActive(false);
		}
	}

	Dictionary<string,List<string>> showObjNameList;
	/// <summary>
	/// Holds, for each eligible item name, the panel last opened for it; the value is null until
	/// that item is first shown.
	/// </summary>
	Dictionary<string,GameObject> allShowObj = new Dictionary<string, GameObject>();
	/// <summary>
	/// Names that contain "_zhi", except those that also contain "g1_bolipian", share the Event_zhi
	/// panel and never reach the table. Every other name goes through showItemPanel.
	/// </summary>
	void hasEvent(string name)
	{
		if (name.Contains("_zhi")&&!name.Contains("g1_bolipian"))
		{
			closePanel(zhiOBJ);
			if (!zhiOBJ || !zhiOBJ.gameObject.activeSelf)
			{
				zhiOBJ = PanelManager.GetInstance().Load(string.Empty, "Event_zhi",false,true);
			}

			zhiOBJ.SendMessage("show");
		}
		else
		{
			showItemPanel(name);
		}
	}

	/// <summary>
	/// Names missing from allShowObj, because they are not in the table or are filtered out for
	/// this level, do nothing. Otherwise other open item panels are backed out of, the panel is
	/// requested again from showPanel and stored, and entries whose second value is "2", such as
	/// both g1_yaoshi keys, also get a show message.
	/// </summary>
	void showItemPanel(string name)
	{
		if(!allShowObj.ContainsKey(name))
			return;
		closeItemPanel(allShowObj[name]);
		
		GameObject go = gameSceneManager.instance.showPanel(showObjNameList[name][0],false,true);
		allShowObj[name] = go;

		if (showObjNameList[name].Count == 2 &&
		    showObjNameList[name][1] == 2 + string.Empty)
		{
			allShowObj[name].SendMessage("show");
		}
	}

	/// <summary>
	/// For each stored panel that is alive, active and not selfobj, asks gameSceneManager to step
	/// back one panel; the stored handles are not cleared.
	/// </summary>
	void closeItemPanel(GameObject selfobj)
	{
		foreach (var key in allShowObj.Keys)
		{
			
			GameObject go = allShowObj[key];
			if (go && go.gameObject.activeSelf && go != selfobj)
			{
			    	gameSceneManager.instance.lastPanel(false, false);

			}
		}
	}

	/// <summary>
	/// Opens a level 1 item panel by a fixed name, reusing the stored handle when it is still
	/// active and loading the panel otherwise; only the g1_yaoshi branch, which matches by
	/// Contains, sends show.
	/// </summary>
	void level1Event(string name)
	{
		if (name.Contains("g1_yaoshi"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_g1_suiKey",false,true);
			}

			showOBJ1.SendMessage("show");
		}
		else if (name == "g1_mimaxiang")
		{
			
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_g1_mimaxiang",false,true);
			}
		}
		else if (name == "g1_jixie_dizuo")
		{
		
			closePanel(showOBJ3);
			if (!showOBJ3 || !showOBJ3.gameObject.activeSelf)
			{
				showOBJ3 = gameSceneManager.instance.showPanel("Event_g1_jixie_dizuo",false,true);
			}
		}
		else if (name == "g1_tieguan")
		{
		
			closePanel(showOBJ4);
			if (!showOBJ4 || !showOBJ4.gameObject.activeSelf)
			{
				showOBJ4 = gameSceneManager.instance.showPanel("Event_g1_g1_tieguan",false,true);
			}
		}
		else if (name == "g1_shucha")
		{
		
			closePanel(showOBJ5);
			if (!showOBJ5 || !showOBJ5.gameObject.activeSelf)
			{
				showOBJ5 = gameSceneManager.instance.showPanel("Event_g1_shucha",false,true);
			}
		}
		else if (name == "g1_rou1")
		{
		
			closePanel(showOBJ6);
			if (!showOBJ6 || !showOBJ6.gameObject.activeSelf)
			{
				showOBJ6 = gameSceneManager.instance.showPanel("Event_g1_rou1",false,true);
			}
		}
		else if (name == "g1_shuitong")
		{
		
			closePanel(showOBJ7);
			if (!showOBJ7 || !showOBJ7.gameObject.activeSelf)
			{
				showOBJ7 = gameSceneManager.instance.showPanel("Event_g1_shuitong",false,true);
			}
		}
		else if (name == "g1_s69_道具把手")
		{
		
			closePanel(showOBJ8);
			if (!showOBJ8 || !showOBJ8.gameObject.activeSelf)
			{
				showOBJ8 = gameSceneManager.instance.showPanel("Event_g1_gousheng",false,true);
			}
		}
		else if (name == "g1_box_s11")
		{
		
			closePanel(showOBJ9);
			if (!showOBJ9 || !showOBJ9.gameObject.activeSelf)
			{
				showOBJ9 = gameSceneManager.instance.showPanel("Event_g1_box_s11",false,true);
			}
		}
		else if (name == "g1_zupu")
		{
		
			closePanel(showOBJ10);
			if (!showOBJ10 || !showOBJ10.gameObject.activeSelf)
			{
				showOBJ10 = gameSceneManager.instance.showPanel("Event_g1_zupu",false,true);
			}
		}
		else if (name == "g1_jiugg_page")
		{
			closePanel(showOBJ11);
			if (!showOBJ11 || !showOBJ11.gameObject.activeSelf)
			{
				showOBJ11 = gameSceneManager.instance.showPanel("Event_g1_jiugg_page",false,true);
			}
		}
	}

	/// <summary>
	/// Calls lastPanel(false, false) once for each fixed handle that is alive, active and not
	/// selfobj, so two such open panels mean two steps back. The handles themselves are left set.
	/// </summary>
	void closePanel(GameObject selfobj)
	{
		if (zhiOBJ && zhiOBJ.gameObject.activeSelf && zhiOBJ != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (zhi1OBJ && zhi1OBJ.gameObject.activeSelf && zhi1OBJ != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ1 && showOBJ1.gameObject.activeSelf && showOBJ1 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ2 && showOBJ2.gameObject.activeSelf && showOBJ2 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ3 && showOBJ3.gameObject.activeSelf && showOBJ3 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ4 && showOBJ4.gameObject.activeSelf && showOBJ4 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ5 && showOBJ5.gameObject.activeSelf && showOBJ5 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ6 && showOBJ6.gameObject.activeSelf && showOBJ6 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ7 && showOBJ7.gameObject.activeSelf && showOBJ7 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ8 && showOBJ8.gameObject.activeSelf && showOBJ8 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ9 && showOBJ9.gameObject.activeSelf && showOBJ9 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ10 && showOBJ10.gameObject.activeSelf && showOBJ10 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ11 && showOBJ11.gameObject.activeSelf && showOBJ11 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ12 && showOBJ12.gameObject.activeSelf && showOBJ12 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ13 && showOBJ13.gameObject.activeSelf && showOBJ13 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ14 && showOBJ14.gameObject.activeSelf && showOBJ14 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (showOBJ15 && showOBJ15.gameObject.activeSelf && showOBJ15 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}
		
		
		if (commonOBJ1 && commonOBJ1.gameObject.activeSelf && commonOBJ1 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (commonOBJ2 && commonOBJ2.gameObject.activeSelf && commonOBJ2 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (commonOBJ3 && commonOBJ3.gameObject.activeSelf && commonOBJ3 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}

		if (commonOBJ4 && commonOBJ4.gameObject.activeSelf && commonOBJ4 != selfobj)
		{
			gameSceneManager.instance.lastPanel(false, false);
		}
	}

	//剧情8
	void doScene8Event(string name)
	{
        
		if (name == ("L3_3_riji"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_riji",false,true);
			}
		}
		else if (name == "L3_3_shizijia")
		{
			
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_shizijia",false,true);
			}
		}

	}

	/// <summary>
	/// Matches a single name and opens its panel in showOBJ1.
	/// </summary>
	void doScene1Event(string name)
	{
        
		if (name == ("L1_1_ruyuanZM"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_ruyuanZM",false,true);
			}
		}
	}

	void doScene2Event(string name)
	{
        
		if (name == ("L2_1_tip"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_tip",false,true);
			}
		}
	}

	void doScene7Event(string name)
	{
        
		if (name == ("L3_bolisuip"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_bolisuip",false,true);
			}
		}
		else if (name == "L3_kong")
		{
			
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_kong",false,true);
			}
		}

	}

	/// <summary>
	/// L2_2_xinfeng stores its panel in showOBJ4 rather than showOBJ3.
	/// </summary>
	void doScene3Event(string name)
	{
        
		if (name == ("L2_2_book"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_book",false,true);
			}
		}
		else if (name == "L2_2_bingli")
		{
			
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_bingli",false,true);
			}
		}
		else if (name == "L2_2_xinfeng")
		{
			
			closePanel(showOBJ4);
			if (!showOBJ4 || !showOBJ4.gameObject.activeSelf)
			{
				showOBJ4 = gameSceneManager.instance.showPanel("Event_xinfen",false,true);
			}
		}
	}

	void doScene4Event(string name)
	{
        
		if (name == ("L2_guanzi"))
		{
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_guanzi",false,true);
			}
		}
		else if (name == "L2_konggz")
		{
			
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_konggz",false,true);
			}
		}
		else if (name == "L2_xinjian")
		{
			closePanel(showOBJ3);
			if (!showOBJ3 || !showOBJ3.gameObject.activeSelf)
			{
				showOBJ3 = gameSceneManager.instance.showPanel("Event_xinjian",false,true);
			}
		}
	}

	/// <summary>
	/// Matches by Contains, so any name that includes L5_suiTie opens the same panel, which is also
	/// sent show.
	/// </summary>
	void doScene5Event(string name)
	{
        
		if (name.Contains("L5_suiTie"))
		{
			
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_tieSui",false,true);
			}

			showOBJ1.SendMessage("show");
		}
	}

	/// <summary>
	/// The two names use separate handles, showOBJ1 and showOBJ2, so either panel can be reused
	/// while it is active.
	/// </summary>
	void doScene6Event(string name)
	{
        
		if (name == ("L6_suipian"))
		{
			
			closePanel(showOBJ1);
			if (!showOBJ1 || !showOBJ1.gameObject.activeSelf)
			{
				showOBJ1 = gameSceneManager.instance.showPanel("Event_suizhi",false,true);
			}
		}
		else if (name == "L6_dianhuahaoma")
		{
			closePanel(showOBJ2);
			if (!showOBJ2 || !showOBJ2.gameObject.activeSelf)
			{
				showOBJ2 = gameSceneManager.instance.showPanel("Event_dianhuahaoma",false,true);
			}
		}
	}
}
