/*
 * Translates feature data between legacy firmware flags, "name=value" property text, Flex
 * entitlement and query responses, and feature objects, and audits device features against Flex
 * counts. Flex query rows go from GetFlexQueryResults into CombineFlexResults, which sums counts
 * per key, then into ConvertToMelderiaFeatures or DoAudit, which expects one row per key. Every
 * name lookup scans a static cache of enum values shared by all instances and falls back to
 * Unsupported when nothing matches.
 */
using MSI;
using SytaDor.Features.Flex;
using SytaDor.Features.Properties;
using SytaDor.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using ComEnum = SytaDor.Util.ComEnum;

namespace SytaDor.Features {
    public class MelderiaFeatureFactory {
        /// <summary>
        /// Shared by all instances; stays null until the first GetKeys call fills it with every
        /// enum value, and later calls reuse it.
        /// </summary>
        private static MelderiaFeatureKey[] CachedKeys;

        public IEnumerable<MelderiaFeatureKey> GetKeys() {
            return CachedKeys ?? (CachedKeys = (MelderiaFeatureKey[])Enum.GetValues(typeof(MelderiaFeatureKey)));
        }

        private MelderiaFeatureKey GetKeyFromMelderiaName(string keyName) {
            // Returns the first enum value whose Melderia name equals keyName under an ordinal,
            // case-sensitive comparison; with no match DefaultIfEmpty supplies Unsupported instead
            // of the enum's default value.
            return GetKeys().Where(val => val.MelderiaKeyName().Equals(keyName)).DefaultIfEmpty(MelderiaFeatureKey.Unsupported).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup against each value's Flex product name; the feature-name lookup below works
        /// the same way.
        /// </summary>
        private MelderiaFeatureKey GetKeyFromFlexProductName(string flexProductName) {
            return GetKeys().Where(val => val.FlexProductKeyName().Equals(flexProductName)).DefaultIfEmpty(MelderiaFeatureKey.Unsupported).FirstOrDefault();
        }

        private MelderiaFeatureKey GetKeyFromFlexFeatureName(string flexKeyName) {
            return GetKeys().Where(val => val.FlexFeatureKeyName().Equals(flexKeyName)).DefaultIfEmpty(MelderiaFeatureKey.Unsupported).FirstOrDefault();
        }

        /// <summary>
        /// Chooses features by the running application's device type, not by anything in legacy:
        /// XRC gets multisite and FGPS-channel entries, XRT gets a talkpath entry, XRI gets an
        /// empty dictionary, and any other type throws ArgumentOutOfRangeException.
        /// </summary>
        public Dictionary<MelderiaFeatureKey, MelderiaFeature> GetFeaturesFromFirmwareFeatures(MelderiaLegacyFeatures legacy) {
            Dictionary<MelderiaFeatureKey, MelderiaFeature> features = new Dictionary<MelderiaFeatureKey, MelderiaFeature>();

            switch (AppIdentifier.Instance.AppType) {
                case ComEnum.DeviceTypeEnum.XRC:
                    features.Add(MelderiaFeatureKey.XrcMultisite, new MelderiaFeatureXrcMultisite() {
                        IsEnabled = legacy.IsNetworkEnabled
                    });

                    // Always 0 here; nothing from legacy feeds this quantity.
                    features.Add(MelderiaFeatureKey.XrcNumOfFgpsChannels, new MelderiaFeatureXrcFgpsChannels() {
                        Quantity = 0
                    });
                    break;
                case ComEnum.DeviceTypeEnum.XRT:
                    features.Add(MelderiaFeatureKey.XrtMaxNumOfTalkpaths, new MelderiaFeatureXrtTalkpaths() {
                        Quantity = legacy.NoTalkPaths
                    });
                    break;
                case ComEnum.DeviceTypeEnum.XRI:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return features;
        }

        /// <summary>
        /// Returns a fresh, unpopulated feature of the type matching key, or null for Unsupported
        /// and for any unlisted key, since the switch has no default; callers must check for null.
        /// </summary>
        public MelderiaFeature GetFeatureFromKey(MelderiaFeatureKey key) {
            MelderiaFeature feature = null;

            switch (key) {
                case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                    feature = new MelderiaFeatureSerialNumber();
                    break;
                case MelderiaFeatureKey.XrcMultisite:
                    feature = new MelderiaFeatureXrcMultisite();
                    break;
                case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    feature = new MelderiaFeatureXrtTalkpaths();
                    break;
                case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                    feature = new MelderiaFeatureXrcFgpsChannels();
                    break;
                case MelderiaFeatureKey.Unsupported:
                    break;
            }

            return feature;
        }

        /// <summary>
        /// Parses "name=value" lines into features, each marked with isLegacyActivatedFeature. A
        /// line that does not split into exactly two parts (e.g. "a=b=c" gives three), an unknown
        /// name or an unparseable value is skipped; a known key without a case throws
        /// ArgumentOutOfRangeException, and a repeated key throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        public Dictionary<MelderiaFeatureKey, MelderiaFeature> GetFeaturesFromMelderiaPropStr(string data, bool isLegacyActivatedFeature = false) {
            Dictionary<MelderiaFeatureKey, MelderiaFeature> features = new Dictionary<MelderiaFeatureKey, MelderiaFeature>();

            using (var reader = new StringReader(data)) {
                string line = string.Empty;

                // ReadLine returns null at the end and an empty string for a blank line, so
                // parsing also stops at the first blank line and ignores everything after it.
                while (!string.IsNullOrEmpty((line = reader.ReadLine()))) {
                    string[] kvp = line.Split('=');
                    if (kvp.Length == 2) {
                        MelderiaFeatureKey featureKey = GetKeyFromMelderiaName(kvp[0]);
                        string value = kvp[1];

                        MelderiaFeature feature = null;
                        switch (featureKey) {
                            case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                                feature = new MelderiaFeatureSerialNumber() {
                                    Key = featureKey,
                                    Value = value
                                };
                                break;
                            case MelderiaFeatureKey.XrcMultisite:
                                bool isEnabled = false;
                                // bool.TryParse accepts "true" or "false" in any letter case;
                                // anything else leaves feature null.
                                if (bool.TryParse(value, out isEnabled)) {
                                    feature = new MelderiaFeatureXrcMultisite() {
                                        Key = featureKey,
                                        IsEnabled = isEnabled
                                    };
                                }
                                break;
                            case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                                int quantity = 0;
                                // Non-numeric or out-of-range text fails TryParse, so the entry is
                                // skipped rather than stored as 0.
                                if (int.TryParse(value, out quantity)) {
                                    feature = new MelderiaFeatureXrtTalkpaths() {
                                        Key = featureKey,
                                        Quantity = quantity
                                    };
                                }
                                break;
                            case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                                int quantity1 = 0;
                                if (int.TryParse(value, out quantity1)) {
                                    feature = new MelderiaFeatureXrcFgpsChannels() {
                                        Key = featureKey,
                                        Quantity = quantity1
                                    };
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                            // Unsupported still matches here although it follows default, because
                            // C# switch matching does not depend on case order; it yields no
                            // feature.
                            case MelderiaFeatureKey.Unsupported:
                                break;
                        }

                        if (feature != null) {
                            feature.IsLegacyActivated = isLegacyActivatedFeature;
                            features.Add(feature.Key, feature);
                        }
                    }
                }
            }

            return features;
        }

        /// <summary>
        /// One row per line item across all responses, in input order. Key and Version come from
        /// the first product on the line item; an empty productInfoList makes First throw
        /// InvalidOperationException.
        /// </summary>
        public ICollection<FlexEntitlementAid> GetFlexEntitlementResults(ICollection<EntitlementResponse> erList) {
            List<FlexEntitlementAid> results = new List<FlexEntitlementAid>();

            FlexEntitlementAid feRow;
            foreach (EntitlementResponse er in erList) {
                foreach (LineItem lineItem in er.lineItemList) {
                    feRow = new FlexEntitlementAid() {
                        Key = GetKeyFromFlexProductName(lineItem.productInfoList.First().productName),
                        Version = lineItem.productInfoList.First().productVersion,
                        ActivationId = lineItem.activationId,
                        TotalCount = lineItem.totalCount,
                        QuantityAvailable = lineItem.availableCount
                    };
                    results.Add(feRow);
                }
            }

            return results;
        }

        /// <summary>
        /// One row per feature property. String.Replace removes every "RID=" in the vendor string,
        /// not only a leading one, so "RID=A1" becomes "A1".
        /// </summary>
        public ICollection<FlexDeviceFeature> GetFlexQueryResults(ICollection<FeatureProperties> fpList) {
            List<FlexDeviceFeature> results = new List<FlexDeviceFeature>();

            FlexDeviceFeature dfRow;
            foreach (FeatureProperties fp in fpList) {
                dfRow = new FlexDeviceFeature() {
                    Key = GetKeyFromFlexFeatureName(fp.featureInfoCount.featureName),
                    Version = fp.featureInfoCount.featureVersion,
                    FeatureCount = fp.featureInfoCount.featureCount,
                    ActivationId = fp.vendorString.Replace("RID=", string.Empty)
                };
                results.Add(dfRow);
            }

            return results;
        }

        /// <summary>
        /// Summing per key first means each key yields at most one feature.
        /// </summary>
        public ICollection<MelderiaFeature> ConvertToCombinedMelderiaFeatures(ICollection<FlexDeviceFeature> flexFeatures) {
            List<FlexDeviceFeature> combinedFlexResults = CombineFlexResults(flexFeatures);

            return ConvertToMelderiaFeatures(combinedFlexResults);
        }

        /// <summary>
        /// Builds a fresh feature per Flex row and copies FeatureCount into Quantity. Unsupported
        /// rows get null from GetFeatureFromKey and are skipped; serial-number rows get an object
        /// the switch then drops, so the result holds only the three quantity features, one per
        /// input row.
        /// </summary>
        public ICollection<MelderiaFeature> ConvertToMelderiaFeatures(ICollection<FlexDeviceFeature> combinedFeatures) {
            List<MelderiaFeature> melderiaFeatures = new List<MelderiaFeature>();

            MelderiaFeature feature;
            foreach (FlexDeviceFeature flexFeature in combinedFeatures) {
                feature = GetFeatureFromKey(flexFeature.Key);

                if (feature != null) {
                    switch (flexFeature.Key) {
                        case MelderiaFeatureKey.Unsupported:
                        case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                            break;
                        case MelderiaFeatureKey.XrcMultisite: {
                                MelderiaFeatureXrcMultisite mf = feature as MelderiaFeatureXrcMultisite;
                                if (mf != null) {
                                    mf.Quantity = flexFeature.FeatureCount;
                                }
                                melderiaFeatures.Add(mf);
                                break;
                            }
                        case MelderiaFeatureKey.XrtMaxNumOfTalkpaths: {
                                MelderiaFeatureXrtTalkpaths tf = feature as MelderiaFeatureXrtTalkpaths;
                                if (tf != null) {
                                    tf.Quantity = flexFeature.FeatureCount;
                                }
                                melderiaFeatures.Add(tf);
                                break;
                            }
                        case MelderiaFeatureKey.XrcNumOfFgpsChannels: {
                                MelderiaFeatureXrcFgpsChannels fcf = feature as MelderiaFeatureXrcFgpsChannels;
                                if (fcf != null) {
                                    fcf.Quantity = flexFeature.FeatureCount;
                                }
                                melderiaFeatures.Add(fcf);
                                break;
                            }
                    }
                }
            }

            return melderiaFeatures;
        }

        /// <summary>
        /// Emits one row per key, in first-seen key order, with FeatureCount summed: counts 3 and 2
        /// under one key become one row with 5. ActivationId is the literal text "null", not a null
        /// reference, and Version comes from the key's FlexFeatureVersion, so per-row versions and
        /// activation IDs are dropped.
        /// </summary>
        public List<FlexDeviceFeature> CombineFlexResults(ICollection<FlexDeviceFeature> flexResults) {
            List<FlexDeviceFeature> combinedFlexResults =
                flexResults.GroupBy(flex => flex.Key)
                    .Select(
                        g =>
                            new FlexDeviceFeature() {
                                Key = g.Key,
                                ActivationId = "null",
                                FeatureCount = g.Sum(flex => flex.FeatureCount),
                                Version = g.Key.FlexFeatureVersion()
                            }).ToList();

            return combinedFlexResults;
        }

        /// <summary>
        /// Returns true only when every non-legacy quantity feature agrees with the Flex totals;
        /// false also means cancellation, which callers cannot tell apart from a mismatch. With
        /// several rows for one key, only the first found is compared.
        /// </summary>
        public bool DoAudit(ICollection<MelderiaFeature> melderiaFeatures, ICollection<FlexDeviceFeature> combinedFlexResults, CancellationToken ct) {
            if (ct.IsCancellationRequested) {
                return false;
            }

            // Legacy-activated and non-quantity features are left out, so they are never compared
            // with Flex counts.
            ICollection<MelderiaFeature> supportedMelderiaFeatures = GetFlexSupportedFeatures(melderiaFeatures);

            // A Flex row with a positive count and no matching device feature fails the audit,
            // including Unsupported and serial-number rows, which the filtered set never holds;
            // rows with count 0 are ignored.
            if (combinedFlexResults.Where(flex => flex.FeatureCount > 0).Any(
                    flex => !supportedMelderiaFeatures.Any(snf => snf.Key == flex.Key))) {
                return false;
            }

            FlexDeviceFeature flexResult;
            foreach (MelderiaFeature snf in supportedMelderiaFeatures) {
                if (ct.IsCancellationRequested) {
                    return false;
                }

                // Example: a device talkpath quantity of 4 against a Flex count of 4 passes;
                // against 3 it fails.
                flexResult = combinedFlexResults.FirstOrDefault(flex => flex.Key == snf.Key);
                if (flexResult != null) {
                    switch (snf.Key) {
                        case MelderiaFeatureKey.Unsupported:
                        case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                            break;
                        case MelderiaFeatureKey.XrcMultisite:
                        case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                        case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                            // A feature that is not a MelderiaFeatureQuantityVal gets no
                            // comparison and passes this step.
                            MelderiaFeatureQuantityVal fq = snf as MelderiaFeatureQuantityVal;
                            if (fq != null && fq.Quantity != flexResult.FeatureCount) {
                                return false;
                            }
                            break;
                    }
                }
                else {
                    switch (snf.Key) {
                        case MelderiaFeatureKey.XrcMultisite:
                        case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                        case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                            MelderiaFeatureQuantityVal fq = snf as MelderiaFeatureQuantityVal;
                            // With no Flex row for the key, a quantity above 0 fails, e.g. 2
                            // talkpaths with no Flex entry; 0 or less passes.
                            if (fq != null && fq.Quantity > 0) {
                                return false;
                            }
                            break;
                        case MelderiaFeatureKey.Unsupported:
                        case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                            break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps multisite, talkpath and FGPS-channel features not marked legacy-activated, in
        /// input order; all other keys are dropped.
        /// </summary>
        public ICollection<MelderiaFeature> GetFlexSupportedFeatures(ICollection<MelderiaFeature> allMelderiaFeatures) {
            Collection<MelderiaFeature> returnFeatures = new Collection<MelderiaFeature>();

            foreach (MelderiaFeature feature in allMelderiaFeatures) {
                switch (feature.Key) {
                    case MelderiaFeatureKey.XrcMultisite:
                    case MelderiaFeatureKey.XrtMaxNumOfTalkpaths:
                    case MelderiaFeatureKey.XrcNumOfFgpsChannels:
                        if (!feature.IsLegacyActivated) {
                            returnFeatures.Add(feature);
                        }
                        break;
                    case MelderiaFeatureKey.Unsupported:
                    case MelderiaFeatureKey.XrcXrtMoxaSerialNumber:
                        break;
                }
            }

            return returnFeatures;
        }
    }
}
