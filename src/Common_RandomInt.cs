/*
 * On entering an animator state, writes a random integer from minMax into the named int parameter.
 */
using UnityEngine;

/// <summary>
/// 获取一个随机数
/// </summary>
public class Common_RandomInt : StateMachineBehaviour
{

	//FIelds
	public string intparameterName;

	public Vector2 minMax;

	//Methods
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetInteger(intparameterName, 0);
		// The float result is truncated, so minMax (0,3) almost never yields 3.
		animator.SetInteger(intparameterName, (int)UnityEngine.Random.Range(minMax.x, minMax.y));
	}

}
