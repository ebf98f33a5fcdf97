/*
 * Declares DataManager as a class with no fields or methods.
 */
using System.Security.Cryptography;
using LitJson;
using UnityEngine;

public class DataManager{
}
