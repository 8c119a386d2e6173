/*
 * Declares an empty class with no members.
 */
using UnityEngine;
using System.Reflection.Emit;
 
public class Langurage{

}
