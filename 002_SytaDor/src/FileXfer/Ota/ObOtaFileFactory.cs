using System.IO;

namespace SytaDor.FileXfer.Ota {
	public class ObOtaFileFactory {
		/// <summary>
		/// The first byte selects the file type; unknown type codes return null without reading
		/// further.
		/// </summary>
		public ObOtaFile Read(Stream stream) {
			int typecode = stream.ReadByte();
			ObOtaFile rObject = null;

            switch (typecode)
			{
				case 1:
					rObject = new ObFirmwareFileMatrix();
					break;
                case 10:
                    rObject = new ObFirmwareFileMatrixEnhanced();
					break;
                case 17:
                    rObject = new ObFirmwareFileParadise();
                    break;
				case 2:
					rObject = new ObNetFrequencyFile();
					break;
			}

			// Only a recognized type decodes the rest of the stream.
			if (rObject != null) {
				rObject.Decode(stream);
			}
			
			return rObject;
		}
	}
}
