/*
 * Declares the empty class DES, which has no members here.
 */
using System.Security.Cryptography;
using UnityEngine;

public class DES
{ 
}
