// Stands in for UnityEngine.ParticleSystem (Unity engine). Plain: no particles are made; the settings keep their
// values.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float startSize { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public float startDelay { get; set; }
		public float emissionRate { get; set; }
		public int maxParticles { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public float time { get; set; }

		public void Play() { }
		public void Pause() { }
		public void Stop() { time = 0f; }
		public void Simulate(float t) { time += t; }
		public void Clear() { } // there are no particles to remove
	}
}
