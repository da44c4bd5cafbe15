// Marks the segment the translator clicks in the preview and tells the host which one it is.
document.addEventListener('click', function (event) {
  var node = event.target;
  while (node && node.nodeName.toLowerCase() !== 'sig') { node = node.parentNode; }
  if (!node) { return; }
  var selected = document.querySelectorAll('sig.selected');
  for (var i = 0; i < selected.length; i++) { selected[i].className = ''; }
  node.className = 'selected';
  if (window.external && window.external.SelectSegment) { window.external.SelectSegment(node.getAttribute('name')); }
});
