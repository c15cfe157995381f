[assembly: System.Runtime.InteropServices.Guid("5b0d8e64-3f1c-4a7e-9c2d-7e41a6f0b913")]
