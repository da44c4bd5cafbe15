// Fits the preview picture into the window, keeping its proportions; runs when the picture has loaded and again
// whenever the window changes size.
function resizeImage() {
    var image = document.getElementById("previewImage");
    if (!image || !image.naturalWidth || !image.naturalHeight) {
        return;
    }
    var scale = Math.min(window.innerWidth / image.naturalWidth, window.innerHeight / image.naturalHeight, 1);
    image.style.width = Math.floor(image.naturalWidth * scale) + "px";
    image.style.height = Math.floor(image.naturalHeight * scale) + "px";
}
window.onresize = resizeImage;
