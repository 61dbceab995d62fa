/*
 * Holds one member record as public fields with no behavior; the donated and received amounts are
 * 64-bit integers.
 */
using System;
using LitJson;
using UnityEngine;

public class ClubDataInfo
{
    public int id;
    public string Lb_NickName;
    public string Lb_Position;
    public int index_Position;
    public Int64 Lb_Donated;
    public Int64 Lb_Received;
    public string Lb_LastOnTime;
    public string time;
    public string applyID;
    public int validate;
}
