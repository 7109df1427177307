// Stand-in for the MSXML COM interface types: the code only holds pointers to them.
internal struct IXMLDOMNode { }
internal struct IXMLDOMNamedNodeMap { }
internal struct IXMLDOMNodeList { }
internal struct IXMLDOMDocument { }
