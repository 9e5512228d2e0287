/*
 * A chip that uses only the base chip's registration behaviour.
 */
using UnityEngine;

public class 芯片_自动化升级 : 炮台升级芯片_基础
{

}
