/*
 * Round-trips a GetImagesResponseBody through DataContractSerializer in memory and checks that the
 * image keys and their values come back in the same order.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using SilverlightRotator.ImageService;
using Xunit;

namespace SilverlightRotator.Tests
{
    public class ImageServiceTests
    {
        [Fact]
        public void GetImagesResponseBodyGoesThroughDataContractSerializer()
        {
            GetImagesResponseBody body = new GetImagesResponseBody(new ObservableCollection<KeyValuePairOfStringString>
            {
                new KeyValuePairOfStringString { Key = "a.jpg", Value = "First" },
                new KeyValuePairOfStringString { Key = "b.jpg", Value = "Second" }
            });
            DataContractSerializer serializer = new DataContractSerializer(typeof(GetImagesResponseBody));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, body);
            // Rewinds the stream so ReadObject starts at the written XML rather than at its end.
            stream.Position = 0;
            GetImagesResponseBody read = (GetImagesResponseBody)serializer.ReadObject(stream);
            // Joining each pair as key=value compares keys and values together, in order.
            Assert.Equal(new[] { "a.jpg=First", "b.jpg=Second" }, read.GetImagesResult.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
