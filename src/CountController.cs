/*
 * Animates a number drawn with OnGUI from 10000 toward 12156 by a fixed step every 0.1 seconds,
 * ending on the exact target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CountController:MonoBehaviour{
	private int c;
	private int _x;//每一次增加的值
	private int a=10000;
	private int b=2156;
	private void Start () {
		c= a+b; //中奖的钻石数
		// Integer division gives (12156-10000)/10 = 215. After ten steps a is 12150, still below
		// c, so an eleventh step runs before the else branch sets a to exactly c.
		_x=(c-a)/10;//每一次改变的值
		StartCoroutine(compute ());//开始计算
	}
	
	IEnumerator compute(){
		yield return new WaitForSeconds(0.1f);//这个地方设置每次变化的时间
		
		if(a!=c&&a<c){ //如果他们的值不相同，并且a比c小，那么进行下次计算
			a+=_x; //每次a增加_x
			debug.Log("a   "+a);
			debug.Log("c  "+c);
			// Each step starts a fresh coroutine instead of looping inside this one.
			StartCoroutine(compute ());
		}
		else{
			a=c;//如果不满足条件，直接把最后的值赋予a，中奖值等于最后计算值
			StopCoroutine("compute");//停止计算
		}
	}
	void OnGUI(){
		GUI.Label(new Rect(10,10,100,20),a.ToString());
	}
}
