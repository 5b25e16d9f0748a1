/*
 * Keeps booleans in PlayerPrefs as ints, 1 for true and 0 for false; any other stored int reads as
 * false.
 */
using UnityEngine;
namespace Root
{
    public class UnityDataModule : IDataService
    {
        public bool GetBool(string key, bool defaultValue) => PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;

        public void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
