using UnityEngine;

[System.Serializable]
public class BulleyesDAO : GenericDAO {

	public BulleyesDAO (EconomyBO economyData) : base(economyData) {}
}
