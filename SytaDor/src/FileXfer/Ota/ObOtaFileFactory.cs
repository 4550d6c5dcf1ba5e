/*
 * Reads one type byte from the stream, creates the matching OTA file subclass, and lets it decode
 * the rest of the stream.
 */
using System.IO;

namespace SytaDor.FileXfer.Ota {
	public class ObOtaFileFactory {
		public ObOtaFile Read(Stream stream) {
			int typecode = stream.ReadByte();
			ObOtaFile rObject = null;

            // An unknown type byte, or -1 at end of stream, matches no case. The method then
            // returns null with only that byte consumed.
            switch (typecode)
			{
				case ObFirmwareFileMatrix.FILE_TYPE:
					rObject = new ObFirmwareFileMatrix();
					break;
                case ObFirmwareFileMatrixEnhanced.FILE_TYPE:
                    rObject = new ObFirmwareFileMatrixEnhanced();
					break;
                case ObFirmwareFileParadise.FILE_TYPE:
                    rObject = new ObFirmwareFileParadise();
                    break;
				case ObNetFrequencyFile.FILE_TYPE:
					rObject = new ObNetFrequencyFile();
					break;
			}

			if (rObject != null) {
				rObject.Decode(stream);
			}
			
			return rObject;
		}
	}
}
