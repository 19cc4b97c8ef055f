// Stand-in for the Damage Numbers Pro package, written from the game's calls (not the vendor's code): nothing is drawn, each spawned number is kept.
using System.Collections.Generic;
using UnityEngine;

namespace DamageNumbersPro
{
    public class DamageNumber : MonoBehaviour
    {
        public class SpawnRecord
        {
            public DamageNumber prefab;
            public Vector3 position;
            public float number;
            public bool enableNumber;
            public string text;
            public override string ToString() { return enableNumber ? number.ToString() : text; }
        }

        public static readonly List<SpawnRecord> Spawned = new List<SpawnRecord>();

        public bool enableNumber = true;
        public float number;
        public string topText;
        public bool enableLeftText;
        public string leftText;
        public float lifetime = 1f;
        public Vector3 spawnPosition;

        public DamageNumber Spawn() { return Spawn(transform.position); }
        public DamageNumber Spawn(Vector3 newPosition) { return Make(newPosition, number, enableNumber, topText); }
        public DamageNumber Spawn(Vector3 newPosition, float newNumber) { return Make(newPosition, newNumber, true, topText); }
        public DamageNumber Spawn(Vector3 newPosition, string newLeftText) { return Make(newPosition, number, false, newLeftText); }

        DamageNumber Make(Vector3 pos, float num, bool isNumber, string text)
        {
            Spawned.Add(new SpawnRecord { prefab = this, position = pos, number = num, enableNumber = isNumber, text = text });
            DamageNumber made = Instantiate(this, pos, Quaternion.identity);
            made.number = num;
            made.enableNumber = isNumber;
            if (!isNumber) { made.enableLeftText = true; made.leftText = text; }
            made.spawnPosition = pos;
            made.gameObject.SetActive(true);
            Destroy(made.gameObject, lifetime);
            return made;
        }
    }
}
