using System;

namespace Shared.Business.Config
{
    /// <summary>
    /// Parameter of the image edit page: the picked image, and what to do with the edited one (its path and bytes)
    /// </summary>
    public class EditImageParam
    {
        public string ImagePath { get; set; }
        public Action<string, byte[]> Callback { get; set; }
    }
}
