namespace Device_ { }
