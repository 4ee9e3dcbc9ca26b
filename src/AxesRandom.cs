using System;

public static class AxesRandom {

	private static readonly Random random = new Random();

	public static float Range(float min, float max) {
		return min + (float)random.NextDouble() * (max - min);
	}

	/// <summary>
	/// max is left out: Range(1, 14) gives 1 to 13.
	/// </summary>
	public static int Range(int min, int max) {
		return random.Next(min, max);
	}

	public static int RandomByFrecuency(int[] frecuencies) {
		return RandomByFrecuency(Array.ConvertAll(frecuencies, x => (float)x));
	}

	/// <summary>
	/// Draws an index with the chance weight / sum of weights; a zero weight is never drawn.
	/// </summary>
	public static int RandomByFrecuency(float[] frecuencies) {
		float sum = 0;
		foreach (float frecuency in frecuencies) {
			sum += frecuency;
		}
		double value = random.NextDouble() * sum;
		for (int i = 0; i < frecuencies.Length; i++) {
			if (value < frecuencies[i]) {
				return i;
			}
			value -= frecuencies[i];
		}
		return frecuencies.Length - 1;
	}
}
