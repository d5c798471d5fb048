/*
 * Runs a puzzle that calls onOpen, using two separate mechanisms. In the placement mechanism, a
 * tray piece (gzi/1_N or gzi/2_N) is outlined on click and then dropped into an empty slot under
 * put or put_da. An occupied slot can be selected and its piece moved to another empty slot of the
 * same group. After slot clicks, checkOver latches fixed slot combinations into markers under ok
 * and opens once all six are latched. In the swap mechanism, Click1 exchanges the numbers shown by
 * two numbered objects, and check compares all sixteen against ansStr; Start must run first, since
 * it builds the answer, the counters and the cached transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class pingtuOP_g1_kaimen : baseGuizi
{
	Transform click_btn;
	bool isOver;

	/// <summary>
	/// Slots under put/1 to put/21. A slot counts as occupied exactly when its first child is
	/// active, and that child carries the outline while the slot is selected.
	/// </summary>
	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform btn4;
	Transform btn5;
	Transform btn6;
	Transform btn7;
	Transform btn8;
	Transform btn9;
	Transform btn10;
	Transform btn11;
	Transform btn12;
	Transform btn13;
	Transform btn14;
	Transform btn15;
	Transform btn16;
	Transform btn17;
	Transform btn18;
	Transform btn19;
	Transform btn20;
	Transform btn21;
	/// <summary>
	/// Slots under put_da/1 to put_da/13, using the same first-child convention as the put slots.
	/// </summary>
	Transform daBtn1;
	Transform daBtn2;
	Transform daBtn3;
	Transform daBtn4;
	Transform daBtn5;
	Transform daBtn6;
	Transform daBtn7;
	Transform daBtn8;
	Transform daBtn9;
	Transform daBtn10;
	Transform daBtn11;
	Transform daBtn12;
	Transform daBtn13;
	/// <summary>
	/// Tray pieces gzi/1_1 to gzi/1_6; each is hidden once it is placed into a put slot.
	/// </summary>
	Transform newgzi_xiao1;
	Transform newgzi_xiao2;
	Transform newgzi_xiao3;
	Transform newgzi_xiao4;
	Transform newgzi_xiao5;
	Transform newgzi_xiao6;
	/// <summary>
	/// Tray pieces gzi/2_1 to gzi/2_4; each is hidden once it is placed into a put_da slot.
	/// </summary>
	Transform newguanzi_da1;
	Transform newguanzi_da2;
	Transform newguanzi_da3;
	Transform newguanzi_da4;
	/// <summary>
	/// Parent of markers named 1 to 6 that checkOver activates; an active marker counts as complete
	/// on every later check.
	/// </summary>
	Transform okRoot;

	/// <summary>
	/// Tray piece from gzi/2 that is outlined and waiting for a put_da slot; null when none is
	/// waiting.
	/// </summary>
	public Transform seleNewDA;
	/// <summary>
	/// Tray piece from gzi/1 that is outlined and waiting for a put slot; null when none is
	/// waiting.
	/// </summary>
	public Transform seleNewXiao;
	/// <summary>
	/// Occupied put slot (seleXiao) or put_da slot (seleDA) chosen as the source of a move; null
	/// when no slot is selected.
	/// </summary>
	public Transform seleXiao, seleDA;

	//进行操作的对象
	public GameObject seleOBJ;

	/// <summary>
	/// Number currently shown by each of the sixteen objects used by Click1, keyed by object name.
	/// </summary>
	int numb1, numb2, numb3, numb4, numb5, numb6, numb7, numb8, numb9, numb10, numb11, numb12, numb13, numb14, numb15, numb16;
	int maxBtn = 16;

	public string ansStr;
	/// <summary>
	/// Filled by Start; check reads entries 0 to 15 as boxed ints.
	/// </summary>
	public ArrayList ansArray = new ArrayList();

	void Start ()
	{
		// The answer is ansStr's numbers, comma-separated, one a position, 0 for a free place.
		foreach (string s in ansStr.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
			ansArray.Add(int.Parse(s));
		// Identity layout: object N starts by showing number N, so an answer of 1 to 16 in order
		// already matches the starting state.
		numb1 = 1;
		numb2 = 2;
		numb3 = 3;
		numb4 = 4;
		numb5 = 5;
		numb6 = 6;
		numb7 = 7;
		numb8 = 8;
		numb9 = 9;
		numb10 = 10;
		numb11 = 11;
		numb12 = 12;
		numb13 = 13;
		numb14 = 14;
		numb15 = 15;
		numb16 = 16;
		// Find returns null for a missing path, and only btn1 to btn16 are null-checked before
		// registration below.
		btn1 = transform.Find("put/1");
		btn2 = transform.Find("put/2");
		btn3 = transform.Find("put/3");
		btn4 = transform.Find("put/4");
		btn5 = transform.Find("put/5");
		btn6 = transform.Find("put/6");
		btn7 = transform.Find("put/7");
		btn8 = transform.Find("put/8");
		btn9 = transform.Find("put/9");
		btn10 = transform.Find("put/10");
		btn11 = transform.Find("put/11");
		btn12 = transform.Find("put/12");
		btn13 = transform.Find("put/13");
		btn14 = transform.Find("put/14");
		btn15 = transform.Find("put/15");
		btn16 = transform.Find("put/16");
		btn17 = transform.Find("put/17");
		btn18 = transform.Find("put/18");
		btn19 = transform.Find("put/19");
		btn20 = transform.Find("put/20");
		btn21 = transform.Find("put/21");
		daBtn1 = transform.Find("put_da/1");
		daBtn2 = transform.Find("put_da/2");
		daBtn3 = transform.Find("put_da/3");
		daBtn4 = transform.Find("put_da/4");
		daBtn5 = transform.Find("put_da/5");
		daBtn6 = transform.Find("put_da/6");
		daBtn7 = transform.Find("put_da/7");
		daBtn8 = transform.Find("put_da/8");
		daBtn9 = transform.Find("put_da/9");
		daBtn10 = transform.Find("put_da/10");
		daBtn11 = transform.Find("put_da/11");
		daBtn12 = transform.Find("put_da/12");
		daBtn13 = transform.Find("put_da/13");
		newgzi_xiao1=transform.Find("gzi/1_1");
		newgzi_xiao2=transform.Find("gzi/1_2");
		newgzi_xiao3=transform.Find("gzi/1_3");
		newgzi_xiao4=transform.Find("gzi/1_4");
		newgzi_xiao5=transform.Find("gzi/1_5");
		newgzi_xiao6=transform.Find("gzi/1_6");
		newguanzi_da1=transform.Find("gzi/2_1");
		newguanzi_da2=transform.Find("gzi/2_2");
		newguanzi_da3=transform.Find("gzi/2_3");
		newguanzi_da4=transform.Find("gzi/2_4");
		okRoot = transform.Find("ok");

		//按钮赋值
		if (btn1)
			NewEventInterface.AddOnEvent(btn1, Click, "onClick");
		if (btn2)
			NewEventInterface.AddOnEvent(btn2, Click, "onClick");
		if (btn3)
			NewEventInterface.AddOnEvent(btn3, Click, "onClick");
		if (btn4)
			NewEventInterface.AddOnEvent(btn4, Click, "onClick");
		if (btn5)
			NewEventInterface.AddOnEvent(btn5, Click, "onClick");
		if (btn6)
			NewEventInterface.AddOnEvent(btn6, Click, "onClick");
		if (btn7)
			NewEventInterface.AddOnEvent(btn7, Click, "onClick");
		if (btn8)
			NewEventInterface.AddOnEvent(btn8, Click, "onClick");
		if (btn9)
			NewEventInterface.AddOnEvent(btn9, Click, "onClick");
		if (btn10)
			NewEventInterface.AddOnEvent(btn10, Click, "onClick");
		if (btn11)
			NewEventInterface.AddOnEvent(btn11, Click, "onClick");
		if (btn12)
			NewEventInterface.AddOnEvent(btn12, Click, "onClick");
		if (btn13)
			NewEventInterface.AddOnEvent(btn13, Click, "onClick");
		if (btn14)
			NewEventInterface.AddOnEvent(btn14, Click, "onClick");
		if (btn15)
			NewEventInterface.AddOnEvent(btn15, Click, "onClick");
		if (btn16)
			NewEventInterface.AddOnEvent(btn16, Click, "onClick");
		// From here on, handlers are registered without the null check used for the first sixteen
		// slots.
		NewEventInterface.AddOnEvent(btn17, Click, "onClick");
		NewEventInterface.AddOnEvent(btn18, Click, "onClick");
		NewEventInterface.AddOnEvent(btn19, Click, "onClick");
		NewEventInterface.AddOnEvent(btn20, Click, "onClick");
		NewEventInterface.AddOnEvent(btn21, Click, "onClick");
		// put_da slots go to Click_da, which runs the same branching as Click but on seleDA and
		// seleNewDA.
		NewEventInterface.AddOnEvent(daBtn1, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn2, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn3, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn4, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn5, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn6, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn7, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn8, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn9, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn10, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn11, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn12, Click_da, "onClick");
		NewEventInterface.AddOnEvent(daBtn13, Click_da, "onClick");
		// Tray pieces only change selection and never call checkOver.
		NewEventInterface.AddOnEvent(newgzi_xiao1, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newgzi_xiao2, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newgzi_xiao3, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newgzi_xiao4, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newgzi_xiao5, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newgzi_xiao6, Clicknewgzi_xiao, "onClick");
		NewEventInterface.AddOnEvent(newguanzi_da1, Clicknewguanzi_da, "onClick");
		NewEventInterface.AddOnEvent(newguanzi_da2, Clicknewguanzi_da, "onClick");
		NewEventInterface.AddOnEvent(newguanzi_da3, Clicknewguanzi_da, "onClick");
		NewEventInterface.AddOnEvent(newguanzi_da4, Clicknewguanzi_da, "onClick");
	}
	/// <summary>
	/// Unity's SendMessage calls a method named open on each MonoBehaviour of the grandparent's
	/// GameObject, and logs an error if none has one.
	/// </summary>
	void OpenBox()
	{
		transform.parent.parent.SendMessage("open");
	}
	/// <summary>
	/// Works on one transform, turning the outline off and clearing the Image material.
	/// showchoseOutLin only re-enables the outline component.
	/// </summary>
	private void hidechoseOutLine(Transform tr){
		tr.GetComponent<_2dxFX_Outline>().enabled=false;
		tr.GetComponent<Image>().material=null;
	}
	private void showchoseOutLin(Transform tr){
		tr.GetComponent<_2dxFX_Outline>().enabled=true;
	}
	/// <summary>
	/// Handles a put_da slot click: placing a waiting tray piece, selecting a source slot, or
	/// moving a piece between slots.
	/// </summary>
	private void Click_da(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect("music/btnCommon");
		bool isactive=tr.GetChild(0).gameObject.activeSelf;
		// An occupied slot cannot take a tray piece, so the waiting gzi/2 piece is dropped from
		// selection, and the click then falls through to selecting this slot.
		if(isactive&&seleNewDA!=null){
			clearSeleNewDA();
		}
		// Clicking the already selected slot only deselects it and returns before checkOver.
		if(seleDA==tr){
			hidechoseOutLine(seleDA.GetChild (0));
			seleDA = null;
			return;
		}
		else if(seleDA==null){
			// A tray piece still waiting here means the slot is empty, since an occupied slot
			// cleared it above; the piece moves from the tray into this slot.
			if (seleNewDA!=null) {//新选择
				hidechoseOutLine(seleNewDA);
				seleNewDA.gameObject.SetActive(false);
				seleNewDA = null;
				tr.GetChild(0).gameObject.SetActive(true);
			}else{//当前选择-换新的
				// An empty slot clicked with nothing selected changes nothing.
				if (isactive) {
					seleDA = tr;
					showchoseOutLin(tr.GetChild (0));
				}
			}
		}else{
			// A selected source and an empty target move the piece. An occupied target only
			// cancels the source selection, so two pieces never share a slot.
			if(!isactive){
				hidechoseOutLine(seleDA.GetChild (0));
				seleDA.GetChild(0).gameObject.SetActive(false);
				seleDA = null;
				tr.GetChild(0).gameObject.SetActive(true);
			} else {
				hidechoseOutLine(seleDA.GetChild (0));
				seleDA = null;
			}
		}
		// Also reached after a click that only selected a slot or did nothing.
		checkOver();
	}

	/// <summary>
	/// clearAll first drops both the waiting gzi/1 piece and any selected put slot, so the null
	/// test below finds nothing to hide; each new piece click replaces the previous one.
	/// </summary>
	public void Clicknewgzi_xiao(Transform tr){
		clearAll();
		audioManager.GetInstance ().PlaySoundEffect("music/btnCommon");
		if (seleNewXiao!=null) {
			hidechoseOutLine(seleNewXiao);
		}
		seleNewXiao = tr;
		showchoseOutLin(tr);
	}
	/// <summary>
	/// Replaces any waiting gzi/2 piece, but unlike Clicknewgzi_xiao it leaves seleDA as it is.
	/// </summary>
	private void Clicknewguanzi_da(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect("music/btnCommon");

		if (seleNewDA!=null) {
			hidechoseOutLine(seleNewDA);
		}
		seleNewDA = tr;
		showchoseOutLin(tr);
	}

	/// <summary>
	/// Clears only the put-side selections; the put_da side is left unchanged.
	/// </summary>
	private void clearAll(){
		if (seleNewXiao!=null) {
			clearSeleNewXiao();
		}
		if (seleXiao!=null) {
			clearSeleXiao();
		}
	}
	/// <summary>
	/// Each clear helper dereferences its field, so callers test it for null first.
	/// </summary>
	private void clearSeleNewXiao(){
		hidechoseOutLine(seleNewXiao);
		seleNewXiao = null;
	}

	private void clearSeleXiao(){
		hidechoseOutLine(seleXiao.GetChild (0));
		seleXiao = null;
	}

	private void clearSeleNewDA(){
		hidechoseOutLine(seleNewDA);
		seleNewDA = null;
	}

	private void clearSeleDA(){
		hidechoseOutLine(seleDA.GetChild (0));
		seleDA = null;
	}

	/// <summary>
	/// Handles a put slot click with the same branching as Click_da, using seleXiao and
	/// seleNewXiao.
	/// </summary>
	public void Click(Transform tr)
	{
		audioManager.GetInstance ().PlaySoundEffect("music/btnCommon");
		bool isactive=tr.GetChild(0).gameObject.activeSelf;
		// Keeps a waiting gzi/1 piece from landing on an occupied put slot; the click then selects
		// that slot instead.
		if(isactive&&seleNewXiao!=null){
			clearSeleNewXiao();
		}
		if(seleXiao==tr){
			hidechoseOutLine(seleXiao.GetChild (0));
			seleXiao = null;
			return;
		}
		else if(seleXiao==null){
			if (seleNewXiao!=null) {//新选择
				hidechoseOutLine(seleNewXiao);
				seleNewXiao.gameObject.SetActive(false);
				seleNewXiao = null;
				tr.GetChild(0).gameObject.SetActive(true);
			}else{//当前选择-换新的
				if (isactive) {
					seleXiao = tr;
					showchoseOutLin(tr.GetChild (0));
				}
			}
		}else{
			// Example: put/4 is selected and put/9 is empty; clicking put/9 hides put/4's piece
			// and shows put/9's piece, leaving no selection.
			if(!isactive){
				hidechoseOutLine(seleXiao.GetChild (0));
				seleXiao.GetChild(0).gameObject.SetActive(false);
				seleXiao = null;
				tr.GetChild(0).gameObject.SetActive(true);
			} else {
				hidechoseOutLine(seleXiao.GetChild (0));
				seleXiao = null;
			}
		}
		//检测完成
		checkOver();
	}
	/// <summary>
	/// Checks six fixed combinations in turn. Each is complete if its ok marker is already active.
	/// Otherwise, if every slot in the combination shows a piece, those pieces are hidden and the
	/// marker shown. For example, pieces in put_da/4 and put/10 hide both and show ok/2, which
	/// latches that combination and frees both slots for other pieces.
	/// </summary>
	private void checkOver(){
		//大1判断完成
		bool haveda1 = false;
		if(okRoot.Find("1").gameObject.activeSelf){
			haveda1 = true;
		}else if(daBtn1.GetChild(0).gameObject.activeSelf){
			daBtn1.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("1").gameObject.SetActive(true);
			haveda1 = true;
		}
		//大2判断完成
		bool haveda2 = false;
		if(okRoot.Find("2").gameObject.activeSelf){
			haveda2 = true;
		}else if(daBtn4.GetChild(0).gameObject.activeSelf&&btn10.GetChild(0).gameObject.activeSelf){
			daBtn4.GetChild(0).gameObject.SetActive(false);
			btn10.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("2").gameObject.SetActive(true);
			haveda2 = true;
		}
		//大3判断完成
		bool haveda3 = false;
		if(okRoot.Find("3").gameObject.activeSelf){
			haveda3 = true;
		}else if(daBtn7.GetChild(0).gameObject.activeSelf&&btn12.GetChild(0).gameObject.activeSelf){
			daBtn7.GetChild(0).gameObject.SetActive(false);
			btn12.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("3").gameObject.SetActive(true);
			haveda3 = true;
		}
		//小1判断完成
		bool havesmall1 = false;
		if(okRoot.Find("4").gameObject.activeSelf){
			havesmall1 = true;
		}else if(btn8.GetChild(0).gameObject.activeSelf&&btn13.GetChild(0).gameObject.activeSelf){
			btn13.GetChild(0).gameObject.SetActive(false);
			btn8.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("4").gameObject.SetActive(true);
			havesmall1 = true;
		}
		//小2判断完成
		bool havesmall2 = false;
		if(okRoot.Find("5").gameObject.activeSelf){
			havesmall2 = true;
		}else if(btn6.GetChild(0).gameObject.activeSelf){
			btn6.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("5").gameObject.SetActive(true);
			havesmall2 = true;
		}
		//小3判断完成
		bool havesmall3 = false;
		if(okRoot.Find("6").gameObject.activeSelf){
			havesmall3 = true;
		}else if(daBtn3.GetChild(0).gameObject.activeSelf&&btn11.GetChild(0).gameObject.activeSelf){
			daBtn3.GetChild(0).gameObject.SetActive(false);
			btn11.GetChild(0).gameObject.SetActive(false);
			okRoot.Find("6").gameObject.SetActive(true);
			havesmall3 = true;
		}
		// The markers persist, so the six flags build up over many clicks; onOpen runs only when
		// GetCanOp also returns true.
		if(haveda1 && haveda2 && haveda3 && havesmall1 && havesmall2 && havesmall3 && GetCanOp())
			onOpen();
	}
	/// <summary>
	/// A first click selects and outlines an object, and a second click on the same object
	/// deselects it. A click on a different object swaps the two numbers, redraws both and runs
	/// check. Object names must parse as integers.
	/// </summary>
	public void Click1(Transform tr)
	{
		GameObject obj = tr.gameObject;
		audioManager.GetInstance ().PlaySoundEffect("music/btnCommon");
		if (seleOBJ == obj)
		{
			seleOBJ = null;
			hideOutLine(obj);
		}
		else if (seleOBJ == null)
		{
			seleOBJ = obj;
			showOutLin(obj);
		}
		else if (seleOBJ != null)
		{
			// Example: selected object 3 shows 3 and clicked object 7 shows 7; afterwards numb3 is
			// 7 and numb7 is 3.
			int numb_1 = GetNumb(int.Parse(seleOBJ.name));
			int numb_2 = GetNumb(int.Parse(obj.name));
			SetNumb(seleOBJ, numb_2);
			SetNumb(obj, numb_1);
			// Both objects are redrawn from their new counters before check compares the counters
			// with the answer.
			initBtnNumb(obj);
			initBtnNumb(seleOBJ);
			seleOBJ = null;

			check();
		}
	}
	/// <summary>
	/// Names other than 1 to 16 match no case and leave every counter unchanged.
	/// </summary>
	private void SetNumb(GameObject go, int nmb)
	{
		switch (go.name)
		{
		case "1":
			numb1 = nmb;
			break;
		case "2":
			numb2 = nmb;
			break;
		case "3":
			numb3 = nmb;
			break;
		case "4":
			numb4 = nmb;
			break;
		case "5":
			numb5 = nmb;
			break;
		case "6":
			numb6 = nmb;
			break;
		case "7":
			numb7 = nmb;
			break;
		case "8":
			numb8 = nmb;
			break;
		case "9":
			numb9 = nmb;
			break;
		case "10":
			numb10 = nmb;
			break;
		case "11":
			numb11 = nmb;
			break;
		case "12":
			numb12 = nmb;
			break;
		case "13":
			numb13 = nmb;
			break;
		case "14":
			numb14 = nmb;
			break;
		case "15":
			numb15 = nmb;
			break;
		case "16":
			numb16 = nmb;
			break;
		}
	}
	/// <summary>
	/// Maps 1 to 16 to the matching counter; any other number returns 0.
	/// </summary>
	private int GetNumb(int numb)
	{
		switch (numb)
		{
		case 1:
			return numb1;
		case 2:
			return numb2;
		case 3:
			return numb3;
		case 4:
			return numb4;
		case 5:
			return numb5;
		case 6:
			return numb6;
		case 7:
			return numb7;
		case 8:
			return numb8;
		case 9:
			return numb9;
		case 10:
			return numb10;
		case 11:
			return numb11;
		case 12:
			return numb12;
		case 13:
			return numb13;
		case 14:
			return numb14;
		case 15:
			return numb15;
		case 16:
			return numb16;
		}
		return 0;
	}
	private void check()
	{
		// A zero in ansArray makes that position a wildcard, because the value is compared with
		// itself. ansStr must give at least 16 numbers, or the index throws. Any
		// mismatch ends the check without opening.
		if (numb1 == ((int)ansArray[0] == 0 ? numb1 : (int)ansArray[0]))
		{
			if (numb2 == ((int)ansArray[1] == 0 ? numb2 : (int)ansArray[1]))
			{
				if (numb3 == ((int)ansArray[2] == 0 ? numb3 : (int)ansArray[2]))
				{
					if (numb4 == ((int)ansArray[3] == 0 ? numb4 : (int)ansArray[3]))
					{
						if (numb5 == ((int)ansArray[4] == 0 ? numb5 : (int)ansArray[4]))
						{
							if (numb6 == ((int)ansArray[5] == 0 ? numb6 : (int)ansArray[5]))
							{
								if (numb7 == ((int)ansArray[6] == 0 ? numb7 : (int)ansArray[6]))
								{
									if (numb8 == ((int)ansArray[7] == 0 ? numb8 : (int)ansArray[7]))
									{
										if (numb9 == ((int)ansArray[8] == 0 ? numb9 : (int)ansArray[8]))
										{
											if (numb10 == ((int)ansArray[9] == 0 ? numb10 : (int)ansArray[9]))
											{
												if (numb11 == ((int)ansArray[10] == 0 ? numb11 : (int)ansArray[10]))
												{
													if (numb12 == ((int)ansArray[11] == 0 ? numb12 : (int)ansArray[11]))
													{
														if (numb13 == ((int)ansArray[12] == 0 ? numb13 : (int)ansArray[12]))
														{
															if (numb14 == ((int)ansArray[13] == 0 ? numb14 : (int)ansArray[13]))
															{
																if (numb15 == ((int)ansArray[14] == 0 ? numb15 : (int)ansArray[14]))
																{
																	// GetCanOp is consulted only after all sixteen
																	// positions match.
																	if (numb16 == ((int)ansArray[15] == 0 ? numb16 : (int)ansArray[15]) && GetCanOp())
																	{
																		onOpen();
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Covers every child of the object, unlike hidechoseOutLine, which takes a single transform;
	/// each child needs an _2dxFX_Outline and an Image.
	/// </summary>
	private void hideOutLine(GameObject go)
	{
		for (int i = 0;i < go.transform.childCount;i++)
		{
			go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
			go.transform.GetChild(i).GetComponent<Image>().material = null;
		}
	}
	/// <summary>
	/// Enables the outline on every child, including hidden ones, since init leaves only one child
	/// active.
	/// </summary>
	private void showOutLin(GameObject go)
	{
		for (int i = 0;i < go.transform.childCount;i++)
		{
			go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = true;
		}
	}

	/// <summary>
	/// Leaves exactly one child visible: init hides all of them, then the child named by the
	/// object's counter is shown. For example, object 3 holding 7 shows its child named 7; Find
	/// returns null if no child has that name.
	/// </summary>
	private void initBtnNumb(GameObject go)
	{

		init(go);
		switch (go.name)
		{
		case "1":
			go.transform.Find(numb1 + string.Empty).gameObject.SetActive(true);
			break;
		case "2":
			go.transform.Find(numb2 + string.Empty).gameObject.SetActive(true);
			break;
		case "3":
			go.transform.Find(numb3 + string.Empty).gameObject.SetActive(true);
			break;
		case "4":
			go.transform.Find(numb4 + string.Empty).gameObject.SetActive(true);
			break;
		case "5":
			go.transform.Find(numb5 + string.Empty).gameObject.SetActive(true);
			break;
		case "6":
			go.transform.Find(numb6 + string.Empty).gameObject.SetActive(true);
			break;
		case "7":
			go.transform.Find(numb7 + string.Empty).gameObject.SetActive(true);
			break;
		case "8":
			go.transform.Find(numb8 + string.Empty).gameObject.SetActive(true);
			break;
		case "9":
			go.transform.Find(numb9 + string.Empty).gameObject.SetActive(true);
			break;
		case "10":
			go.transform.Find(numb10 + string.Empty).gameObject.SetActive(true);
			break;
		case "11":
			go.transform.Find(numb11 + string.Empty).gameObject.SetActive(true);
			break;
		case "12":
			go.transform.Find(numb12 + string.Empty).gameObject.SetActive(true);
			break;
		case "13":
			go.transform.Find(numb13 + string.Empty).gameObject.SetActive(true);
			break;
		case "14":
			go.transform.Find(numb14 + string.Empty).gameObject.SetActive(true);
			break;
		case "15":
			go.transform.Find(numb15 + string.Empty).gameObject.SetActive(true);
			break;
		case "16":
			go.transform.Find(numb16 + string.Empty).gameObject.SetActive(true);
			break;
		}

	}

	//初始让所有都是false
	private void init(GameObject go)
	{
		// Also resets each child's outline and material, so a swapped object loses both its old
		// number and the selection outline.
		for (int i = 0; i < go.transform.childCount; i++)
		{
			go.transform.GetChild(i).gameObject.SetActive(false);
			go.transform.GetChild(i).GetComponent<_2dxFX_Outline>().enabled = false;
			go.transform.GetChild(i).GetComponent<Image>().material = null;
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
