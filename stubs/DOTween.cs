// A plain stand-in for the DOTween tweening library: only its namespace, which API.cs names.
namespace DG.Tweening { }
