/*
 * Drives one recursive walk over an object graph that serves both encoding and decoding, so the
 * two directions follow the same steps. Each Visit overload hands its element to Element, which
 * walks the fields GetFields returns. Value picks a wire form from each field's declared type and
 * recurses into structs, arrays, collections and nested objects. On encode every primitive
 * receives the current value and writes it; on decode the primitives ignore that value and return
 * what they read, and Fields stores the result back through reflection. Field lists and subtype
 * answers are cached in static dictionaries shared by every instance and guarded by locks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace SytaDor
{
    /// <summary>
    /// The one byte layout of a message body, shared by the encoder and the decoder: the fields of
    /// the message in declaration order (base class first), each written with Trident.ByteShift.
    /// Numbers are big-endian in their own width; a string is MelderiaUtf8; a byte array, a list or
    /// an array is a 32-bit count then the items; every other reference is a presence byte then its
    /// value; a field whose declared type has subclasses first names the class it holds. A type
    /// with its own Encode(Stream)/Decode(Stream) is written by them.
    /// </summary>
    public abstract class MelderiaNetMsgFieldVisitor : IMelderiaNetMsgElementVisitor
    {
        /// <summary>
        /// Per type, the ordered fields that travel; filled lazily by GetFields and read only under
        /// a lock on itself, because all instances share it.
        /// </summary>
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        /// <summary>
        /// Per declared type, whether a field of that type carries a class name; filled by
        /// HasSubtypes under a lock on itself.
        /// </summary>
        private static readonly Dictionary<Type, bool> subtypeCache = new Dictionary<Type, bool>();

        /// <summary>
        /// True in the decoder: Fields then writes each result back, and collections are filled
        /// instead of read.
        /// </summary>
        protected abstract bool IsDecoding { get; }

        /// <summary>
        /// Writes a number of the given width and gives it back, or reads one.
        /// </summary>
        protected abstract ulong Number(ulong value, int bytes);

        protected abstract string Text(string value);

        /// <summary>
        /// A 32-bit length followed by the raw bytes.
        /// </summary>
        protected abstract byte[] Bytes(byte[] value);

        /// <summary>
        /// Hands the object and the stream to the type's own Encode or Decode; the direction
        /// decides which one runs.
        /// </summary>
        protected abstract void Custom(object value, MethodInfo encode, MethodInfo decode);

        /// <summary>
        /// Writes or reads the fields of a message or an element in place.
        /// </summary>
        protected void Element(object element)
        {
            // Uses the runtime type, so a message reached through any Visit overload is walked
            // with all of its subclass fields.
            Fields(element, element.GetType());
        }

        private void Fields(object obj, Type type)
        {
            foreach (FieldInfo field in GetFields(type))
            {
                // On encode the value returned is the one passed in and is dropped; on decode it
                // replaces the field. For a struct, obj is a box, so the set lands in the box the
                // caller keeps.
                object value = Value(field.FieldType, field.GetValue(obj));
                if (IsDecoding)
                {
                    field.SetValue(obj, value);
                }
            }
        }

        private object Value(Type type, object value)
        {
            // An enum travels as its underlying integer: an int-based enum holding 5 goes through
            // the Int32 case as 00 00 00 05, and the decoded number is turned back into the enum.
            if (type.IsEnum)
            {
                Type under = Enum.GetUnderlyingType(type);
                return Enum.ToObject(type, Value(under, value == null ? null : Convert.ChangeType(value, under)));
            }
            switch (Type.GetTypeCode(type))
            {
                // Each case passes the current value to Number, or zero when it is null, with the
                // type's width, and casts the result back. A bool takes one byte, and any nonzero
                // byte reads as true.
                case TypeCode.Boolean: return Number(value != null && (bool)value ? 1UL : 0UL, 1) != 0;
                case TypeCode.Byte: return (byte)Number(Convert.ToUInt64(value), 1);
                case TypeCode.SByte: return (sbyte)(byte)Number((byte)Convert.ToSByte(value), 1);
                case TypeCode.Char: return (char)Number(Convert.ToUInt64(value), 2);
                // Signed types go through their unsigned twin so the two's-complement bits travel:
                // a short of -1 becomes 0xFFFF, written FF FF, and reading FF FF gives 0xFFFF,
                // which casts back to -1.
                case TypeCode.Int16: return (short)(ushort)Number((ushort)Convert.ToInt16(value), 2);
                case TypeCode.UInt16: return (ushort)Number(Convert.ToUInt64(value), 2);
                case TypeCode.Int32: return (int)(uint)Number((uint)Convert.ToInt32(value), 4);
                case TypeCode.UInt32: return (uint)Number(Convert.ToUInt64(value), 4);
                case TypeCode.Int64: return (long)Number((ulong)Convert.ToInt64(value), 8);
                case TypeCode.UInt64: return Number(Convert.ToUInt64(value), 8);
                // A float travels as its IEEE bit pattern in a 32-bit number. GetBytes and
                // ToUInt32 use the same machine byte order, so the round trip yields the raw bits,
                // which Number then writes big-endian.
                case TypeCode.Single: return BitConverter.ToSingle(BitConverter.GetBytes((uint)Number(BitConverter.ToUInt32(BitConverter.GetBytes(Convert.ToSingle(value)), 0), 4)), 0);
                // A double takes the same path through its 64-bit pattern.
                case TypeCode.Double: return BitConverter.Int64BitsToDouble((long)Number((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)), 8));
                // A DateTime travels as its ToBinary value in 8 bytes, which keeps its Kind, and
                // FromBinary rebuilds it.
                case TypeCode.DateTime: return DateTime.FromBinary((long)Number(value == null ? 0 : (ulong)((DateTime)value).ToBinary(), 8));
            }
            if (type == typeof(TimeSpan))
            {
                // TimeSpan has no TypeCode of its own, so it is caught here and travels as its
                // tick count in 8 bytes.
                return TimeSpan.FromTicks((long)Number(value == null ? 0 : (ulong)((TimeSpan)value).Ticks, 8));
            }
            // Any other non-nullable struct has no presence byte, and its fields travel inline.
            // When a collection item is decoded no value is passed, so a default instance is
            // created to fill.
            if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
            {
                object boxed = value ?? Activator.CreateInstance(type);
                Fields(boxed, type);
                return boxed;
            }
            // From here every value is a reference or a Nullable<T>. One byte, 0 for null or 1 for
            // present, comes first, and a null ends the walk for that value. The decoder ignores
            // the argument and returns the byte it reads.
            if (Number(value == null ? 0UL : 1UL, 1) == 0)
            {
                return null;
            }
            if (Nullable.GetUnderlyingType(type) != null)
            {
                // A present Nullable<T> is written as its underlying value after the presence
                // byte: an int? of 7 is 01 00 00 00 07, and a null one is 00.
                return Value(Nullable.GetUnderlyingType(type), value);
            }
            if (type == typeof(string))
            {
                return Text((string)value);
            }
            if (type == typeof(byte[]))
            {
                return Bytes((byte[])value);
            }
            // The class name travels after the presence byte and before the content, even when the
            // instance is of the declared class itself. Decoding looks the name up first in the
            // message assembly, then with Type.GetType, which throws if the name is unknown. The
            // rest of the walk uses the named class instead of the declared one.
            if (HasSubtypes(type))
            {
                string name = Text(value == null ? null : value.GetType().FullName);
                type = typeof(MelderiaNetMsg).Assembly.GetType(name) ?? Type.GetType(name, true);
            }
            // Arrays are a 32-bit count, then each element through Value with the element type: an
            // int[] of {1, 2} is 01, 00 00 00 02, 00 00 00 01, 00 00 00 02. Arrays return here, so
            // they never reach the collection branch below.
            if (type.IsArray)
            {
                Array array = (Array)value;
                int count = (int)Number(value == null ? 0UL : (ulong)array.Length, 4);
                // When decoding into a field that holds no array, one of the count read from the
                // stream is created.
                array = array ?? Array.CreateInstance(type.GetElementType(), count);
                for (int i = 0; i < count; i++)
                {
                    array.SetValue(Value(type.GetElementType(), array.GetValue(i)), i);
                }
                return array;
            }
            // On decode an object already in the field is filled in place; otherwise Create builds
            // one.
            object obj = value ?? Create(type);
            // Only public Encode(Stream) and Decode(Stream) methods are found, and the type is
            // written by them only when both exist.
            MethodInfo encode = type.GetMethod("Encode", new[] { typeof(Stream) });
            MethodInfo decode = type.GetMethod("Decode", new[] { typeof(Stream) });
            // Any type implementing ICollection<T> counts as a collection.
            Type collection = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
            // Own Encode/Decode methods take precedence over the collection form, and the
            // collection form takes precedence over the plain field walk.
            if (encode != null && decode != null)
            {
                Custom(obj, encode, decode);
            }
            else if (collection != null)
            {
                Type itemType = collection.GetGenericArguments()[0];
                // On encode the items are copied to a list so they can be counted and indexed. On
                // decode the list stays empty, and the count comes from the stream.
                List<object> items = IsDecoding ? new List<object>() : ((IEnumerable)obj).Cast<object>().ToList();
                // The count is 32 bits. On decode Number ignores items.Count and returns the
                // stored count.
                int count = (int)Number((ulong)items.Count, 4);
                MethodInfo add = collection.GetMethod("Add");
                for (int i = 0; i < count; i++)
                {
                    // Each item is encoded from the list copy, or decoded from nothing and
                    // appended through ICollection<T>.Add on the object chosen above.
                    object item = Value(itemType, IsDecoding ? null : items[i]);
                    if (IsDecoding)
                    {
                        add.Invoke(obj, new[] { item });
                    }
                }
            }
            else
            {
                // Plain objects travel field by field, using the class named in the stream when
                // there is one.
                Fields(obj, type);
            }
            return obj;
        }

        private static object Create(Type type)
        {
            // A parameterless constructor, public or not, is preferred. Without one the object is
            // made uninitialized: no constructor and no field initializers run, and every field
            // starts at its default.
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : FormatterServices.GetUninitializedObject(type);
        }

        /// <summary>
        /// The instance fields that travel, base class first, each class's in declaration order.
        /// The MessageId of MelderiaNetMsg travels in the header instead; events, fields of type
        /// object (locks) and framework services of an abstract type (an Encoding) do not travel.
        /// </summary>
        private static FieldInfo[] GetFields(Type type)
        {
            lock (fieldCache)
            {
                FieldInfo[] fields;
                if (!fieldCache.TryGetValue(type, out fields))
                {
                    List<FieldInfo> list = new List<FieldInfo>();
                    // Walks from the given class up the base chain and stops before object or
                    // MelderiaNetMsg, so no field declared in either of those travels.
                    for (Type t = type; t != null && t != typeof(object) && t != typeof(MelderiaNetMsg); t = t.BaseType)
                    {
                        // Each class's fields are prepended, which puts base fields first: if A
                        // declares x and B : A declares y, the list for B is [x, y]. Fields marked
                        // [NonSerialized] are also left out, and within a class the fields are
                        // ordered by metadata token.
                        list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(f => !f.IsNotSerialized && f.FieldType != typeof(object) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                                && !(f.FieldType.IsAbstract && !f.FieldType.IsInterface && f.FieldType.Assembly != typeof(MelderiaNetMsg).Assembly))
                            .OrderBy(f => f.MetadataToken));
                    }
                    fields = list.ToArray();
                    // Cached under the lock, so reflection runs once per type and every later walk
                    // sees the same order; the encoder and decoder both depend on that order.
                    fieldCache[type] = fields;
                }
                return fields;
            }
        }

        private static bool HasSubtypes(Type type)
        {
            lock (subtypeCache)
            {
                bool has;
                if (!subtypeCache.TryGetValue(type, out has))
                {
                    // Interfaces and abstract classes always carry a class name. An unsealed class
                    // carries one only when some class in the message assembly names it as its
                    // direct base type; deeper subclasses and other assemblies are not checked.
                    has = type.IsInterface || type.IsAbstract
                        || (!type.IsSealed && typeof(MelderiaNetMsg).Assembly.GetTypes().Any(t => t.BaseType == type));
                    // The answer needs a scan of every type in the assembly, so it is stored per
                    // type.
                    subtypeCache[type] = has;
                }
                return has;
            }
        }

        /// <summary>
        /// This overload, like each one below, hands the element to Element, which walks it by
        /// runtime type. The overloads differ only in the parameter type the visitor interface asks
        /// for.
        /// </summary>
        public void Visit(Tuuid e) { Element(e); }
        /// <summary>
        /// An instance whose runtime class is MelderiaNetMsg itself has no fields that travel,
        /// since GetFields stops at that class, so its body is empty.
        /// </summary>
        public void Visit(MelderiaNetMsg e) { Element(e); }
        public void Visit(Adcc.AnmAdccConfigurationReq e) { Element(e); }
        public void Visit(Adcc.AnmAdccConfigurationReturn e) { Element(e); }
        public void Visit(Adcc.AnmAdccConfigurationSave e) { Element(e); }
        public void Visit(Adcc.AnmAirtimeClearNetwork e) { Element(e); }
        public void Visit(Adcc.CyritraUserListSave e) { Element(e); }
        public void Visit(Adcc.CyritraUserListSaveI18N e) { Element(e); }
        public void Visit(Adcc.CyritraUserListReq e) { Element(e); }
        public void Visit(Adcc.CyritraUserListResponse e) { Element(e); }
        public void Visit(Adcc.CyritraUserListResponseI18N e) { Element(e); }
        public void Visit(Adcc.EchoUserLegacy e) { Element(e); }
        public void Visit(Adcc.EchoUserI18N e) { Element(e); }
        public void Visit(Adcc.EchoUserListLegacy e) { Element(e); }
        public void Visit(Adcc.EchoUserListI18N e) { Element(e); }
        public void Visit(Adcc.EchoUserFileLegacy e) { Element(e); }
        public void Visit(Adcc.EchoUserFileI18N e) { Element(e); }
        public void Visit(AlertsAlarms.AlertFaultNotificationsResponse e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertClearRequest e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertNotificationsRequest e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertNotificationsStore e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertNotificationTestRequest e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertNotificationTestResponse e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertsAlarmsRequest e) { Element(e); }
        public void Visit(AlertsAlarms.CyritraAlertsAlarmsResponse e) { Element(e); }
        public void Visit(auth.CyritraAccessRequest e) { Element(e); }
        public void Visit(auth.CyritraAccessResponse e) { Element(e); }
        public void Visit(auth.CyritraChallengeAnswer e) { Element(e); }
        public void Visit(auth.CyritraChallengeConnect e) { Element(e); }
        public void Visit(auth.CyritraChallengeRequest e) { Element(e); }
        public void Visit(auth.CyritraChallengeResponse e) { Element(e); }
        public void Visit(auth.CyritraNetworkManagerGet e) { Element(e); }
        public void Visit(auth.CyritraNetworkManagerReturn e) { Element(e); }
        public void Visit(auth.CyritraSignedUserRoleReq e) { Element(e); }
        public void Visit(auth.CyritraSignedUserRoleResp e) { Element(e); }
        public void Visit(auth.CyritraTokenRequest e) { Element(e); }
        public void Visit(auth.CyritraTokenRequestI18N e) { Element(e); }
        public void Visit(auth.CyritraTokenResponse e) { Element(e); }
        public void Visit(auth.CyritraUserRolesReq e) { Element(e); }
        public void Visit(auth.CyritraUserRolesReqI18N e) { Element(e); }
        public void Visit(auth.CyritraUserRolesResp e) { Element(e); }
        public void Visit(auth.CyritraUserRolesRespI18N e) { Element(e); }
        public void Visit(auth.CyritraUserRolesSave e) { Element(e); }
        public void VIsit(auth.CyritraUserRolesSaveI18N e) { Element(e); }
        public void Visit(auth.CyritraXrtChallengeConnect e) { Element(e); }
        public void Visit(Failover.CyritraFailoverConfigReq e) { Element(e); }
        public void Visit(Failover.CyritraFailoverConfigResp e) { Element(e); }
        public void Visit(Failover.CyritraFailoverConfigSet e) { Element(e); }
        public void Visit(Features.CyritraFeaturesReq e) { Element(e); }
        public void Visit(Features.CyritraFeaturesResp e) { Element(e); }
        public void Visit(FileXfer.CyritraFileBlockReq e) { Element(e); }
        public void Visit(FileXfer.CyritraFileBlockResp e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferComplete e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferHdr e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferReq e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferReqPath e) { Element(e); }
        public void Visit(rtd.CyritraBsiTransmitting e) { Element(e); }
        public void Visit(rtd.CyritraEmergencyDeclarer e) { Element(e); }
        public void Visit(rtd.CyritraEndSessionRtd e) { Element(e); }
        public void Visit(rtd.CyritraInterferenceRtd e) { Element(e); }
        public void Visit(rtd.CyritraKeyupRtd e) { Element(e); }
        public void Visit(rtd.CyritraNewSessionRtd e) { Element(e); }
        public void Visit(rtd.CyritraRepeaterLockedRtd e) { Element(e); }
        public void Visit(rtd.CyritraResourceAddedRtd e) { Element(e); }
        public void Visit(rtd.CyritraResourceRemovedRtd e) { Element(e); }
        public void Visit(rtd.CyritraRptrAlrmRtd e) { Element(e); }
        public void Visit(rtd.CyritraRtdControlChannelChange e) { Element(e); }
        public void Visit(rtd.CyritraSessionStateChange e) { Element(e); }
        public void Visit(rtd.CyritraUnkeyRtd e) { Element(e); }
        public void Visit(rtd.CyritraUnkeyRtdSr14 e) { Element(e); }
        public void Visit(rtd.CyritraUnwatchRtd e) { Element(e); }
        public void Visit(rtd.CyritraUpdateSessionId e) { Element(e); }
        public void Visit(rtd.CyritraWatchRtd e) { Element(e); }
        public void Visit(rtd.MelderiaRtdMsg e) { Element(e); }
        public void Visit(smtp.CyritraSmtpSettingsRequest e) { Element(e); }
        public void Visit(smtp.CyritraSmtpSettingsResponse e) { Element(e); }
        public void Visit(smtp.CyritraSmtpSettingsStore e) { Element(e); }
        public void Visit(CyritraAck e) { Element(e); }
        public void Visit(CyritraAddGroup e) { Element(e); }
        public void Visit(CyritraAddUser e) { Element(e); }
        public void Visit(CyritraAirLoggerClear e) { Element(e); }
        public void Visit(CyritraAirLoggerGet e) { Element(e); }
        public void Visit(CyritraAirLoggerReturn e) { Element(e); }
        public void Visit(CyritraAtrArchiveFileListReq e) { Element(e); }
        public void Visit(CyritraBlockTransferStatus e) { Element(e); }
        public void Visit(CyritraChangePasswordRequest e) { Element(e); }
        public void Visit(CyritraXrtChangePasswordRequestI18N e) { Element(e); }
        public void Visit(CyritraChangePasswordResponse e) { Element(e); }
        public void Visit(CyritraCheckAssignToUser e) { Element(e); }
        public void Visit(CyritraConfigReturn e) { Element(e); }
        public void Visit(CyritraCopySuReg e) { Element(e); }
        public void Visit(CyritraDeleteGroup e) { Element(e); }
        public void Visit(CyritraDeleteSite e) { Element(e); }
        public void Visit(CyritraDeleteUser e) { Element(e); }
        public void Visit(CyritraEventLogClear e) { Element(e); }
        public void Visit(CyritraEventLogGet e) { Element(e); }
        public void Visit(CyritraEventLogGetMulti e) { Element(e); }
        public void Visit(CyritraEventLogInfo e) { Element(e); }
        public void Visit(CyritraEventLogInfoResp e) { Element(e); }
        public void Visit(CyritraEventLogInfoRespI18N e) { Element(e); }
        public void Visit(CyritraFindUserRequest e) { Element(e); }
        public void Visit(CyritraFindUserResponse e) { Element(e); }
        public void Visit(CyritraFirmwareFileListReq e) { Element(e); }
        public void Visit(CyritraFirmwareFileListResp e) { Element(e); }
        public void Visit(CyritraFirmwareFileUpload e) { Element(e); }
        public void Visit(CyritraFirmwareRemove e) { Element(e); }
        public void Visit(CyritraFirmwareUpgrade e) { Element(e); }
        public void Visit(CyritraGetConfig e) { Element(e); }
        public void Visit(CyritraGetSite e) { Element(e); }
        public void Visit(CyritraGetUser e) { Element(e); }
        public void Visit(CyritraLoginRequest e) { Element(e); }
        public void Visit(CyritraXrtLoginRequestI18N e) { Element(e); }
        public void Visit(CyritraLoginResponse e) { Element(e); }
        public void Visit(CyritraNak e) { Element(e); }
        public void Visit(CyritraNetworkReq e) { Element(e); }
        public void Visit(CyritraNetworkResp e) { Element(e); }
        public void Visit(CyritraNewGroup e) { Element(e); }
        public void Visit(CyritraNewOtaCodeplugFile e) { Element(e); }
        public void Visit(CyritraNewOtaFile e) { Element(e); }
        public void Visit(CyritraNewSite e) { Element(e); }
        public void Visit(CyritraNewUser e) { Element(e); }
        public void Visit(CyritraMelderiaInfoReq e) { Element(e); }
        public void Visit(CyritraMelderiaInfoResp e) { Element(e); }
        public void Visit(CyritraMelderiaInfoRespSr14 e) { Element(e); }
        public void Visit(CyritraPing e) { Element(e); }
        public void Visit(CyritraPong e) { Element(e); }
        public void Visit(CyritraProperties e) { Element(e); }
        public void Visit(CyritraQueryUserWithSiteAllCallEnabled e) { Element(e); }
        public void Visit(CyritraQueueOtaCodeplugFile e) { Element(e); }
        public void Visit(CyritraQueueOtaFile e) { Element(e); }
        public void Visit(CyritraReboot e) { Element(e); }
        public void Visit(CyritraRemoveGroup e) { Element(e); }
        public void Visit(CyritraRemoveMultiSites e) { Element(e); }
        public void Visit(CyritraRemoveUser e) { Element(e); }
        public void Visit(CyritraResetConfiguration e) { Element(e); }
        public void Visit(CyritraRestoreGroup e) { Element(e); }
        public void Visit(CyritraRestoreUser e) { Element(e); }
        public void Visit(CyritraSaveConfig e) { Element(e); }
        public void Visit(CyritraSaveGroup e) { Element(e); }
        public void Visit(CyritraSaveNetwork e) { Element(e); }
        public void Visit(CyritraSaveSite e) { Element(e); }
        public void Visit(CyritraSaveUser e) { Element(e); }
        public void Visit(CyritraSiteBoot e) { Element(e); }
        public void Visit(CyritraSiteReturn e) { Element(e); }
        public void Visit(CyritraSiteStatus e) { Element(e); }
        public void Visit(SiteStatus.SiteStatusInfo e) { Element(e); }
        public void Visit(CyritraSiteStatusListReq e) { Element(e); }
        public void Visit(CyritraSiteStatusListResp e) { Element(e); }
        public void Visit(CyritraEraseSiteUr e) { Element(e); }
        public void Visit(CyritraSiteStatusReq e) { Element(e); }
        public void Visit(CyritraSiteUrFingerprintReq e) { Element(e); }
        public void Visit(CyritraSiteUrFingerprintResp e) { Element(e); }
        public void Visit(CyritraSnmpReq e) { Element(e); }
        public void Visit(CyritraSnmpResp e) { Element(e); }
        public void Visit(CyritraSnmpSave e) { Element(e); }
        public void Visit(CyritraStartBlockTransfer e) { Element(e); }
        public void Visit(CyritraSwitchControllerRequest e) { Element(e); }
        public void Visit(CyritraTimeGet e) { Element(e); }
        public void Visit(CyritraTimeReturn e) { Element(e); }
        public void Visit(CyritraTimeSet e) { Element(e); }
        public void Visit(CyritraUserReturn e) { Element(e); }
        public void Visit(CyritraUserStatus e) { Element(e); }
        public void Visit(CyritraXrtInfoReq e) { Element(e); }
        public void Visit(CyritraXrtInfoResp e) { Element(e); }
        public void Visit(CyritraXrtInfoRespSr14 e) { Element(e); }
        /// <summary>
        /// Non-message elements take the same path, and their fields are walked from their runtime
        /// class up the base chain.
        /// </summary>
        public void Visit(MelderiaUnitRecord e) { Element(e); }
        public void Visit(MelderiaUnitRecordList e) { Element(e); }
        public void Visit(MelderiaSu e) { Element(e); }
        public void Visit(MelderiaGroup e) { Element(e); }
        public void Visit(MelderiaPrimaryGroup e) { Element(e); }
        public void Visit(MelderiaSiteAllCallGroup e) { Element(e); }
        public void Visit(MelderiaSiteList e) { Element(e); }
        public void Visit(MelderiaSite e) { Element(e); }
        public void Visit(AlertsAlarms.MelderiaFaultNotificationGroup e) { Element(e); }
        public void Visit(smtp.MelderiaSmtpSettings e) { Element(e); }
        public void Visit(auth.MelderiaUserRoleFileI18N e) { Element(e); }
        public void Visit(auth.MelderiaUserRoleFileLegacy e) { Element(e); }
        public void Visit(auth.MelderiaUserRoleI18N e) { Element(e); }
        public void Visit(auth.MelderiaUserRoleLegacy e) { Element(e); }
        public void Visit(Xri.CyritraXriFileTypePromptDelete e) { Element(e); }
        public void Visit(Xri.CyritraXriVoicePromptListReq e) { Element(e); }
        public void Visit(Xri.CyritraXriVoicePromptListResp e) { Element(e); }
        public void Visit(Xri.CyritraXriCallLogRequest e) { Element(e); }
        public void Visit(Xri.CyritraXriSiteStatusReq e) { Element(e); }
        public void Visit(Xri.CyritraXriSiteStatusResp e) { Element(e); }
        public void Visit(Xri.CyritraXriGatewayStatusReq e) { Element(e); }
        public void Visit(Xri.CyritraXriGatewayStatusResp e) { Element(e); }
        public void Visit(Xri.CyritraXriConfigReturn e) { Element(e); }
        public void Visit(Xri.CyritraXriSaveConfig e) { Element(e); }
        public void Visit(Xri.CyritraXriFileTypePromptSave e) { Element(e); }
        public void Visit(CyritraDiagDownloadLogRequest e) { Element(e); }
        public void Visit(CyritraDiagFileListRequest e) { Element(e); }
        public void Visit(CyritraDiagClearLogRequest e) { Element(e); }
        public void Visit(CyritraDiagGenerateLogRequest e) { Element(e); }
        public void Visit(CyritraDiagFileListResponse e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferHdrBlock e) { Element(e); }
        public void Visit(Features.CyritraFeaturesRespEx e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsStart e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsStop e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsChannelResp e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsChannelAdded e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsChannelRemoved e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsFrameRequest e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsFindUserRequest e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsFindUserResponse e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsFrameReport e) { Element(e); }
        public void Visit(Fgps.MelderiaFgpsSuperframe e) { Element(e); }
        public void Visit(Fgps.MelderiaFgpsSuperframeHeader e) { Element(e); }
        public void Visit(Fgps.MelderiaFgpsWindow e) { Element(e); }
        public void Visit(Fgps.CyritraFgpsHistDataClear e) { Element(e); }
        public void Visit(FileXfer.CyritraFileXferPrepStatus e) { Element(e); }
        public void Visit(CyritraSuPsnConflict e) { Element(e); }
    }
}
