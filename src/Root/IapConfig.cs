using System;

namespace Root
{
	/// <summary>
	/// The products on sale, read from Resources/IapConfig.json.
	/// </summary>
	[Serializable]
	public class IapConfig
	{
		public IapProduct[] products;
	}

	[Serializable]
	public class IapProduct
	{
		public string Id;
		public IapType Type;
		public string AndroidId;
		public string IosId;
	}
}
