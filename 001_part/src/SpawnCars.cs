using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SpawnCars: MonoBehaviour {
	//Это основной класс бонусного спавна гонщиков, выполняется однаразды, спавнит несколько гонщиков где-то на трассе.
	public List <Transform> spawnPoints;
	//Назначается спавнпоинт. Сложная структура, по идее точек спавна может быть больше чем одна.
	public GameObject[] CarPrefab;
	//Какого именно гонщика будет назначен.
	public int amountCar;
	//Сколько всего машин спавню. Рендом сам назначается.
	public int yieldTimeMin = 2;
	//Передышка между спавнами.
	public int yieldTimeMax = 5;
	//Передошка между спавном.
	void Start() {
		StartCoroutine(Spawn());
	}
	IEnumerator Spawn() {
		// The integer Range excludes its maximum, so this gives 2 to 4 cars and overwrites the
		// inspector value.
		amountCar = Random.Range(2, 5);
		//n - количество машин, которое будет заспавнено.
		for (var n=0; n<amountCar; n++) {
			// Integer range again, so with the defaults the wait is 2 to 4 whole seconds.
			yield return new WaitForSeconds(Random.Range(yieldTimeMin,yieldTimeMax));
			//это передышка между go и стоп.
			if (spawnPoints.Count > 0) {
				//тут такое. назначается рандомом(место спавна, машинка и еще что-то.)
				var spawnIdx = Random.Range(0, spawnPoints.Count);
				//тут берется один из н-ой кучи спавнпоинтов и удаляется из списка.
				var car = CarPrefab[Random.Range(0, CarPrefab.Length)];
				var spawnPoint = spawnPoints[spawnIdx];
				Instantiate(car, spawnPoint.position, spawnPoint.rotation);
				// Each point is used once. After the points run out, the remaining loop passes
				// spawn nothing.
				spawnPoints.RemoveAt(spawnIdx);
			}
		}
	}
}
