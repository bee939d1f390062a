/*
 * Adapters expose button and general-info specifications through RVD interfaces, and
 * ObjectBinarizer turns an object graph into nested records. Each record is a varint total length,
 * a varint type id, then a payload. SerializeObject picks the payload layout from the category
 * BinarizationOfflineReflection gives the type, and it recurses through a fresh ObjectBinarizer
 * for every array element and property value. Lists, dictionaries and strings are first reduced to
 * arrays. Callers fill a binarizer with SerializeObject or SetPayload and then call ToBytes, while
 * DeserializeObject reads the stored payload back through BinaryObjectReader.
 */
using System;
using System.Collections;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
    /// <summary>
    /// Passes the blink and key-pressed times of the wrapped specification through unchanged.
    /// </summary>
    internal class GeneralInfoAdapter:RvdElementBase<GeneralInfoSpecification>,IRVDGeneralInfo
    {
        public GeneralInfoAdapter(int id, GeneralInfoSpecification specification) : base(id, specification) { }

        public Int32 BlinkTime
        {
            get { return this.Item.BlinkTime; }
        }

        public Int32 KeyPressedTime
        {
            get { return this.Item.KeyPressedTime; }
        }
    }
}
namespace BinaryConversion
{
    /// <summary>
    /// Maps the on/down and off/up images of the specification to the down and up images of the
    /// button.
    /// </summary>
    internal class ButtonAdapter:RvdElementBase<ButtonItemSpecification>,IRVDButton, IRVDElement
    {
        public ButtonAdapter(int id, ButtonItemSpecification specification) : base(id, specification) { }
        public string DownImage
        {
            get { return this.Item.OnOrDownImage; }
        }

        public string UpImage
        {
            get { return this.Item.OffOrUpImage; }
        }

        public Int32 XDim
        {
            get { return this.Item.XDim; }
        }

        public Int32 YDim
        {
            get { return this.Item.YDim; }
        }

        public Int32 FunctionCode
        {
            // The function code reuses the adapter's Id rather than any value from the
            // specification.
            get { return this.Id; }
        }
    }
}

namespace BinaryConversion
{
    internal class ObjectBinarizer
    {
        private UInt32 typeId;
        private byte[] payload;
        internal ObjectBinarizer() { }
        internal byte[] ToBytes()
        {
            // The length prefix comes from EncodedLength, which counts the prefix itself as well
            // as the type id and the payload.
            var bytes
                = ByteConversions.Merge(
                VarIntEncoder.ToVarIntBytes(EncodedLength),
                VarIntEncoder.ToVarIntBytes(typeId),
                payload);
            return bytes;
        }
        internal void SetPayload(byte[] data)
        {
            payload = data;
        }

        /// <summary>
        /// The object archived in the payload, after skipping skipCount records.
        /// </summary>
        internal unsafe object DeserializeObject(int skipCount)
        {
            // The reader walks the payload as int*, one byte an int.
            int[] buffer = new int[payload.Length];
            for (int index = 0; index < payload.Length; index++)
            {
                buffer[index] = payload[index];
            }
            // Pinning keeps the pointer valid while ParseLayout and ReadObject run, and the
            // pinning ends once ReadObject has returned.
            fixed (int* start = buffer)
            {
                BinaryObjectReader reader = new BinaryObjectReader();
                reader.ParseLayout(start, skipCount);
                return reader.ReadObject();
            }
        }
        internal void SerializeObject(Object value)
        {
            // Null becomes type id 0 with an empty payload. A Type value is checked before the
            // general lookup because it is encoded as a reference, not by its own runtime type.
            if (value == null) { SerializeNull(); return; }
            if (value is Type) { SerializeType(value); return; }
            var type = value.GetType();
            String message;
            // An unregistered type is logged and then thrown with the same formatted message, so
            // nothing is written for it.
            if(!BinarizationOfflineReflection.ContatinsType(type))
            {
                message = StringTable.GetString("\u8B91\u1EC5\uFFA0\uC1F6\uC6ED\u09EC\uEB29\u0392\uE25A\uF3DE\u2666\u162D\uAD3B\u88E1\u2AC4\u42F9\u85D7\u2DEB\u4EC0\u837D\u6AFF\u0160\u838B\u741E\u6D0D\u4AB9");
                EngineLog.AddMessage(EngineLogClass.ERROR_BINARIZATION, new String[] { String.Format(message, type.ToString()) });
                throw new Exception(String.Format(message, type.ToString()));
            }
            UInt32 objectTypeId = BinarizationOfflineReflection.GetTypeId(type);
            // Enum, value and string payloads are complete, so those cases return. Array,
            // dictionary and list cases fall through, so registered properties are appended after
            // the element data. DefaultObject starts from whatever payload is already set, which
            // is null on a fresh binarizer.
            switch (BinarizationOfflineReflection.GetTypeCategory(objectTypeId))
            {
                case BinarizationCategory.Enum: { SerializeEnum(value, objectTypeId); return; }
                case BinarizationCategory.ValueType: { SerializeValue(value, objectTypeId); return; }
                case BinarizationCategory.String: { SerializeString(value); return; }
                case BinarizationCategory.Array: { SerializeArray(value); break; }
                case BinarizationCategory.IDictionary: { SerializeDictionary(value); break; }
                case BinarizationCategory.IList: { SerializeList(value); break; }
                case BinarizationCategory.DefaultObject: break;
                case BinarizationCategory.NullObject:
                default: throw new Exception(StringTable.GetString("\u4983\u0D16\u2358\u30E9\u3E83\u2506\uF8D9\u86E2\u56F1\u5205\uB363\u470C"));
            }
            // SerializeArray sets no type id, so this line gives arrays their registered id and
            // restores the id for lists and dictionaries.
            TypeId = objectTypeId;
            var chain = new Ixvoto.Common.ChainOfArrays<byte>();
            if (Payload != null) chain.Add(Payload);
            var propertyIds = BinarizationOfflineReflection.GetPropertyList(TypeId);
            foreach (var propertyId in propertyIds)
            {
                var propertyValue = (Object)null;
                // A property is written only when GetProperty returns true, as its varint id
                // followed by a complete nested record.
                if (BinarizationOfflineReflection.GetProperty(TypeId, propertyId, value, out propertyValue))
                {
                    chain.Add(VarIntEncoder.ToVarIntBytes(propertyId));
                    var propertyBinarizer = new ObjectBinarizer();
                    propertyBinarizer.SerializeObject(propertyValue);
                    chain.Add(propertyBinarizer.ToBytes());
                }
            }
            Payload = chain.MergeAll();
        }
        internal Byte[] Payload 
        {
            get { return payload; }
            set { payload = value; }
        }
        internal UInt32 TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }
        internal UInt32 EncodedLength
        {
            get
            {
                // The prefix counts itself, so the varint size of the total is taken twice. If the
                // encoder uses one byte below 128, 127 content bytes first give 128, which needs
                // two bytes, so the result is 129. With 126 content bytes the result stays at 127.
                int payloadLength = 0;
                if(payload != null)
                       payloadLength = payload.Length;
                int contentLength = VarIntEncoder.GetEncodedLength(typeId) + payloadLength;
                int prefixLength = VarIntEncoder.GetEncodedLength((UInt32)contentLength);
                int totalLength = contentLength + prefixLength;
                int finalPrefixLength = VarIntEncoder.GetEncodedLength((UInt32)totalLength);
                totalLength = finalPrefixLength + contentLength;
                return (UInt32)totalLength;
            }
        }
        /// <summary>
        /// The dictionary is flattened into a Count-by-2 array of key and value rows in key
        /// enumeration order. After that array is written, its type id is replaced by the
        /// dictionary's own type id.
        /// </summary>
        void SerializeDictionary(Object value)
        {
            var dictionary = value as System.Collections.IDictionary;
            if (dictionary == null) throw new Exception(StringTable.GetString("\u229A\u2E99\uB4F0\u950A\u62C4\u2C68\u9CA6\u38A1\uD73C\u9ED7\u44B6\u9623\u6562\u26C9\u067B\u82AC\u31EB\u1F3F\uE3CA\u33EB\uB073\u6401\u38D1\u08D2\u071A\uAD6E\u5F33"));
            Object[,] pairs = new Object[dictionary.Count, 2];
            Int32 row = 0;
            foreach (Object key in dictionary.Keys)
            {
                pairs[row, 0] = key;
                pairs[row, 1] = dictionary[key];
                row++;
            }
            SerializeArray(pairs);
            TypeId = BinarizationOfflineReflection.GetTypeId(value.GetType());
        }
        /// <summary>
        /// The payload holds the rank, then each dimension length, then one nested record per
        /// element.
        /// </summary>
        void SerializeArray(Object value)
        {
            var array = value as Array;
            if (array == null) throw new Exception(StringTable.GetString("\u2E3A\u486A\u6E91\u12CF\u26F9\uCAFC\uB455\uEB25\u416D\uB677\u6672\u0709\uF99B\uCEA7\uC673\uA185\u78B4\u9CBC\uC237\u1523\u24A5\u5A93\u5E11\u1D33\u4505\uF059\u61E5\u3AE8\uE160\u1EAA\u9A35\uE166\u0D9F\u1A82\uCB36\u6242\uA45C\u45D4\uD6FE\uC542\uA43F\uBA9D\u33EB\u2440\uF203\u561B\uDF68\uDAEB\u08AA\uA8DC\uF212\uA865\u206C\u5F8A\u78D3\uB821\u7674\u7F34\u34C6\uC09A\uD72E\u98F8\uE514\uC0F0\u311B\uFE2E\uCA0D\u6E1E\u8755\u96FA\u2EB0\u0E07\u4FE7\u78FC\uF8AA\uC55E\uDF18\uD54D\uAB6B\u514C\uE8DF\u820E\uAC86\u853B\u5AFB\u34A5\u15FF\uC04C\u8AA0\u88C1\u8987\uBA84"));
            Ixvoto.Common.ChainOfArrays<byte> chain = new Ixvoto.Common.ChainOfArrays<byte>();
            Int32 rank = array.Rank;
            chain.Add(VarIntEncoder.ToVarIntBytes((UInt32)rank));
            Int32[] lengths = new Int32[rank];
            Int32 count = 1;
            Int32[] indices = new int[rank];
            for (Int32 index = 0; index < rank; index++)
            {
                Int32 length = array.GetLength(index);
                lengths[index] = length;
                chain.Add(VarIntEncoder.ToVarIntBytes((UInt32)length));
                // The element count is the product of the lengths, so any zero-length dimension
                // leaves only the rank and the lengths in the payload.
                count *= length;
                indices[index] = 0;
            }
            for (Int32 index = 0; index < count; index++)
            {
                Object element = array.GetValue(indices);
                var elementBinarizer = new ObjectBinarizer();
                elementBinarizer.SerializeObject(element);
                chain.Add(elementBinarizer.ToBytes());
                // IncrementIndex advances indices in place to the next element. A true result ends
                // the loop before count is reached.
                if (BinaryObjectReader.IncrementIndex(indices, lengths, rank)) break;
            }
            Payload = chain.MergeAll();
        }

        /// <summary>
        /// The list is copied into an object array so that it is encoded as a one-dimensional
        /// array. Its own registered type id is then applied.
        /// </summary>
        void SerializeList(Object value)
        {
            var list = value as System.Collections.IList;
            if (list == null) throw new Exception(StringTable.GetString("\u3993\u0B56\u8AC7\uE41C\u230F\uEF5E\u3480\u0BC4\u62BB\u8FCD\u6F96\u1870\uE235\u9BE0\u4E95\u4021\u24A7\u42D0\u8151\u38D5\u8F58\u23FF\uC749\uAE18\u9212\u4955\u33D6\u3009\uC422\uADAD\uEC5B\uABFB\uB695\u4EA9\u7DA4\uC155\u1B90\u192A\u62D3\u832E\u9AA7\uF929\uD642\u5317\u651F\u9295\u3A92\u94E5\u3840"));
            Object[] items = new Object[list.Count];
            for (Int32 index = 0; index < list.Count; index++)
            {
                Object item = list[index];
                items[index] = item;
            }
            SerializeArray(items);
            TypeId = BinarizationOfflineReflection.GetTypeId(value.GetType());
        }

        void SerializeValue(Object value, UInt32 valueTypeId)
        {
            Payload = ValueBinaryConverter.WriteValue(value, valueTypeId);
            TypeId = valueTypeId;
        }

        void SerializeEnum(Object value, UInt32 valueTypeId)
        {
            // Enums are stored as their integer value, tagged with the enum's own type id.
            Payload = ValueBinaryConverter.WriteInteger(value);
            TypeId = valueTypeId;
        }

        /// <summary>
        /// A string is written as an array of chars with the fixed type id 3. Each char goes
        /// through SerializeObject, so char must be a registered type, or the call throws.
        /// </summary>
        public void SerializeString(Object value)
        {
            if (!(value is String text)){
                throw new Exception(StringTable.GetString("\u20B8\u338F\u1559\u722D\u543D\u602E\uE670\u3C15\u3837\u6459\u1423\u0652\u3B96\uE6B7\u769E\uB936\uD760\u8FE3\uAE11\u879C\u55A1\u6965\u6AB1\uE2DC\u8F6E\u727E\u6421\uC140\u8501\u2E53\u67F2\u94B6"));
            }
            Char[] chars = text.ToCharArray();
            SerializeArray(chars);
            TypeId = 3;
        }

        /// <summary>
        /// The record for a type carries type id 6, and its payload is the referenced type's id
        /// written with WriteValue under type id 2.
        /// </summary>
        void SerializeType(Object value)
        {
            if (!(value is Type type) 
                || !BinarizationOfflineReflection.ContatinsType(type))
            {
                throw new Exception(StringTable.GetString("\u14E6\u06B6\u6170\u5E8E\uD3BE\u39C9\u467E\uEADA\u4FCF\uF2A1\u97AA\u8F40\u570A\uF9D5\u8471\u37DD\u610F\uF176\uA5C8\u97B1\u80D1\u9A8A\u1B63\u7B2F\u4333\u9DA8\uFEB3\u43CF\uE6E9\u4CD1\u6953\u83C6\u8ADE\uCA85\uEB07\uE253\uFFC9\u749F\u0F26\uB8EF\u6D6F\uD0E8\u7F06\uB83C\u74D9"));
            }
            TypeId = 6;
            var referencedTypeId = BinarizationOfflineReflection.GetTypeId(type);
            Payload = ValueBinaryConverter.WriteValue((Object)referencedTypeId, 2);
        }

        /// <summary>
        /// The empty payload means ToBytes emits only the length prefix and the type id.
        /// </summary>
        void SerializeNull()
        {
            TypeId = 0;
            Payload = new Byte[0];
        }
    }
}
